#!/bin/bash
# eClient: builds EasyProcessSIUI, eClient, its tests and the stand-ins (stubs/eClient), makes the
# test certificates, then runs the tests (non-zero on failure). The tests start and stop the
# stand-ins themselves, on free ports.
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

# The test project builds eClient, which builds EasyProcessSIUI (bin/Debug/EasyProcessSIUI.exe).
dotnet build tests/eClient.Tests/eClient.Tests.csproj
dotnet build stubs/eClient/eClientStubs.csproj
# CA (trusted system-wide), server and user certificates; the user's goes into CurrentUser\My.
bash stubs/eClient/certs.sh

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
