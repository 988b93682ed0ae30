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
if [ $# -gt 0 ]; then run "$@"; exit; fi
# Each test class runs in a program of its own: Mono's X11 driver gathers dead windows over a long run and can then
# crash natively. A failed test fails the run; only a class whose runner is killed by a signal runs once more.
failed=0
for c in $(grep -ho "public class [A-Za-z]*Tests\b" tests/BLASTPlanSystem.Tests/*.cs | awk '{print $3}'); do
  rc=0; run -class "BLASTPlanSystem.Tests.$c" || rc=$?
  if [ "$rc" -ge 128 ]; then echo "== $c: the test runner crashed (exit $rc); running it once more =="; rc=0; run -class "BLASTPlanSystem.Tests.$c" || rc=$?; fi
  if [ "$rc" -ne 0 ]; then failed=1; fi
done
exit $failed
