#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono and Xvfb.
# A run is repeated once if it fails: Mono's WinForms window manager can, at random, recurse without end while a
# tool window is laid out (a stack overflow that kills the runner); a job that is broken fails both runs.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build BLASTPlanSystem.slnx -nologo -v:q
export MONO_IOMAP=all
run() {
  xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/BLASTPlanSystem.Tests/bin/Debug/net48/BLASTPlanSystem.Tests.dll -parallel none -noshadow "$@"
}
run "$@" || { echo "== the test run failed; running it once more =="; run "$@"; }
