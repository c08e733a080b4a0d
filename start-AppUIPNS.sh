#!/bin/bash
# Starts AppUIPNS: builds it, starts the stand-in insurance REST + HAS id services (stubs/AppUIPNS/Services)
# on 127.0.0.1:5081 and the site on 127.0.0.1:5080. Ctrl+C stops both.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/AppUIPNS/Services -nologo -v q
dotnet build src/AppUIPNS -nologo -v q
dotnet stubs/AppUIPNS/Services/bin/Debug/net10.0/AppUIPNS.StubServices.dll --urls http://127.0.0.1:5081 --User pns --Password pns-stand-in &
trap 'kill $!' EXIT
echo "AppUIPNS: http://127.0.0.1:5080/StubSignIn"
cd src/AppUIPNS
dotnet bin/Debug/net10.0/AppUIPNS.dll --urls http://127.0.0.1:5080
