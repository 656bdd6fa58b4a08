#!/bin/sh
# Builds everything and runs every test under Mono; ends with "N passed, N failed".
cd "$(dirname "$0")/.."
dotnet build normeto.slnx -c Release -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
export MONO_IOMAP=all
OUT=tests/bin/Release/net48
run() { xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe "$OUT/tests.dll" -parallel none -noshadow "$@" | tee /tmp/xunit.out; }
# Mono or Xvfb now and then dies at start (no display, SIGSEGV) before any test ends: such a run is made once more.
run "$@"
grep -q 'Total:' /tmp/xunit.out || run "$@"
sed -n 's/.*Total: *\([0-9]*\), Errors: *\([0-9]*\), Failed: *\([0-9]*\), Skipped: *\([0-9]*\).*/\1 \2 \3/p' /tmp/xunit.out | tail -1 |
  { read t e f && echo "$((t-f)) passed, $((f+e)) failed" && [ "$((f+e))" = 0 ] && [ "$t" != 0 ]; }
