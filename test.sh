#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build BLASTPlanSystem.slnx -nologo -v:q
export MONO_IOMAP=all
# The timing-download tests talk to bin/blastingmachine over a pseudo-terminal; Mono's SerialPort needs the shim.
run() {
  xvfb-run -a env LD_PRELOAD="$PWD/bin/libserialline.so" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/BLASTPlanSystem.Tests/bin/Debug/net48/BLASTPlanSystem.Tests.dll -parallel none -noshadow "$@"
}
# A failed test fails the run. Only when the runner itself is killed by a signal (a native crash in Mono's X11 or
# GDI+ libraries, seen rarely) is the run started once more.
rc=0; run "$@" || rc=$?
if [ "$rc" -ge 128 ]; then echo "== the test runner crashed (exit $rc); running the tests once more =="; run "$@"; else exit "$rc"; fi
