#!/bin/bash
# AppUIPNS needs only the .NET 10 SDK that this machine kind ships (its packages restore from NuGet);
# its tests start their own stand-in services on 127.0.0.1, so nothing is started here.
set -euo pipefail
dotnet --version
