#!/bin/bash
# eClient: the .NET SDK is on the machine. This installs what the stand-ins and their test
# certificates need (openssl, the CA store tools, curl), fetches the NuGet packages of the build,
# the tests and the stand-ins, and makes the test certificates (the CA trusted system-wide, the
# user certificate in root's CurrentUser\My store). The tests start the stand-ins themselves.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
apt-get install -y --no-install-recommends openssl ca-certificates curl
dotnet restore tests/eClient.Tests/eClient.Tests.csproj
dotnet restore stubs/eClient/eClientStubs.csproj
bash stubs/eClient/certs.sh
