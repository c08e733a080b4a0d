#!/bin/bash
# eClient: builds EasyProcessSIUI, eClient and its tests, then runs the tests (non-zero on failure).
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

# The test project builds eClient, which builds EasyProcessSIUI (bin/Debug/EasyProcessSIUI.exe).
dotnet build tests/eClient.Tests/eClient.Tests.csproj

# Hook for the stand-ins of issue 4: every project under stubs/eClient is built here.
for project in $(find stubs/eClient -name '*.csproj' 2>/dev/null); do
  dotnet build "$project"
done

log=$(mktemp)
status=0
dotnet test tests/eClient.Tests/eClient.Tests.csproj --no-build 2>&1 | tee "$log" || status=$?
summary=$(grep -Eo 'Failed: +[0-9]+, Passed: +[0-9]+' "$log" | tail -1 || true)
rm -f "$log"
if [ -n "$summary" ]; then
  failed=$(echo "$summary" | grep -Eo 'Failed: +[0-9]+' | grep -Eo '[0-9]+')
  passed=$(echo "$summary" | grep -Eo 'Passed: +[0-9]+' | grep -Eo '[0-9]+')
  echo "eClient: $passed passed, $failed failed"
fi
exit $status
