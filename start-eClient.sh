#!/bin/bash
# Builds eClient (with EasyProcessSIUI) and starts the host from src/eClient, so that
# ./jalvonia.ico and ../EasyProcessSIUI/bin/Debug/EasyProcessSIUI.exe resolve.
# The page: http://127.0.0.1:5300/ (appsettings.json "Urls"). Extra arguments go to the host,
# e.g. --urls http://127.0.0.1:5400 or --AppConfig:Testing=true.
set -euo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet build src/eClient/eClient.csproj

# --- Stand-ins (issue 4): distributor, SIUI services + OCSP validator, processing service.
# stubs/eClient/start.sh starts them (in the background) when it exists.
if [ -f stubs/eClient/start.sh ]; then
  bash stubs/eClient/start.sh
fi
# ---

cd src/eClient
exec dotnet bin/Debug/net10.0/eClient.dll "$@"
