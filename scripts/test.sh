#!/usr/bin/env bash
# Builds DorbeRio and its tests, starts the stand-ins, and runs the tests under Mono.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build -v q -nologo "$top/tests/DorbeRio.Tests/DorbeRio.Tests.csproj"
. "$top/scripts/services.sh"
export MONO_IOMAP=all
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  "$top/tests/DorbeRio.Tests/bin/Debug/net48/DorbeRio.Tests.dll" -noshadow "$@" | tee /tmp/dorberio-tests.log
rc=${PIPESTATUS[0]}
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/dorberio-tests.log |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
exit $rc
