#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build BLASTPlanSystem.slnx -nologo -v:q
export MONO_IOMAP=all
# The timing-download tests talk to bin/blastingmachine over a pseudo-terminal; Mono's SerialPort needs the shim.
xvfb-run -a env LD_PRELOAD="$PWD/bin/libserialline.so" mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/BLASTPlanSystem.Tests/bin/Debug/net48/BLASTPlanSystem.Tests.dll -parallel none -noshadow "$@"
