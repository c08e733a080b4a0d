#!/bin/bash
# eClient: the .NET SDK is on the machine; this fetches the NuGet packages the build and tests use.
set -euo pipefail
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet restore tests/eClient.Tests/eClient.Tests.csproj
# Hook for the stand-ins of issue 4: stubs/eClient/ci.sh installs/starts what they need, if present.
if [ -f stubs/eClient/ci.sh ]; then
  bash stubs/eClient/ci.sh
fi
