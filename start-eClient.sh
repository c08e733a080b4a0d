#!/bin/bash
# Builds eClient (with EasyProcessSIUI) and starts the host from src/eClient, so that
# ./jalvonia.ico and ../EasyProcessSIUI/bin/Debug/EasyProcessSIUI.exe resolve.
# The page: http://127.0.0.1:5300/ (appsettings.json "Urls"). Extra arguments go to the host,
# e.g. --urls http://127.0.0.1:5400 or --AppConfig:Testing=true. Typing Open or Exit (then Enter)
# clicks the tray menu item of that name (stubs/WinForms stands in for the tray off Windows).
set -euo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet build src/eClient/eClient.csproj

# Stand-ins: distributor, SIUI services + OCSP validator, processing service.
# stubs/eClient/start.sh starts them (in the background) when it exists.
if [ -f stubs/eClient/start.sh ]; then
  bash stubs/eClient/start.sh
fi

# The tray's Open item runs xdg-open; without a desktop, stubs/WinForms/xdg-open stands in for it.
if [ -z "${DISPLAY:-}${WAYLAND_DISPLAY:-}" ] || ! command -v xdg-open >/dev/null; then
  export PATH="$PWD/stubs/WinForms:$PATH"
fi
cd src/eClient
exec dotnet bin/Debug/net10.0/eClient.dll "$@"
