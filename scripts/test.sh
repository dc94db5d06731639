#!/usr/bin/env bash
# Builds DorbeRio and its tests, starts the stand-ins, and runs the tests under Mono.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build -v q -nologo "$top/tests/DorbeRio.Tests/DorbeRio.Tests.csproj"
# The tests get a SQL Server stand-in of their own, on port 14331 with an empty data folder.
export DORBERIO_SQL_PORT=14331 DORBERIO_DATA=$(mktemp -d)
. "$top/scripts/services.sh"
# ... and settings of their own: Mono keeps the user.config files under XDG_DATA_HOME.
export MONO_IOMAP=all XDG_DATA_HOME=$(mktemp -d)
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  "$top/tests/DorbeRio.Tests/bin/Debug/net48/DorbeRio.Tests.dll" -noshadow -noappdomain "$@" | tee /tmp/dorberio-tests.log
# The runner's summary decides: Mono sometimes crashes in libgdiplus while the process ends,
# after every result has been reported.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/dorberio-tests.log |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4; ok = $1 > 0 && $2 + $3 == 0 } END { exit ok ? 0 : 1 }'
rc=$?
[ -z "$sql_pid" ] || kill $sql_pid
rm -rf "$DORBERIO_DATA" "$XDG_DATA_HOME"
exit $rc
