#!/bin/bash
# Starts the eClient stand-ins (distributor hub, SIUI services + OCSP validator, EasyProcessSIUI
# processing service; one process, see Program.cs) in the background and waits until they answer.
# Makes the test certificates first (certs.sh). Ports: STUB_DISTRIBUTOR_PORT (5301),
# STUB_SIUI_PORT (5302), STUB_PROCESS_PORT (5303). Log bin/stubs.log, pid bin/stubs.pid; stop.sh stops it.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
cd "$here"
dp="${STUB_DISTRIBUTOR_PORT:-5301}" sp="${STUB_SIUI_PORT:-5302}" pp="${STUB_PROCESS_PORT:-5303}"
certs="${STUB_CERTS:-$here/bin/certs}"
bash certs.sh
up() {
  curl -fs "http://127.0.0.1:$dp/" >/dev/null && curl -fs "http://127.0.0.1:$pp/" >/dev/null &&
    curl -fs --cacert "$certs/ca.crt" "https://127.0.0.1:$sp/" >/dev/null
}
if up; then echo "eClient stand-ins already running"; exit 0; fi
dotnet build -nologo -v q eClientStubs.csproj >bin/build.log 2>&1 || { cat bin/build.log; exit 1; }
STUB_CERTS="$certs" setsid nohup dotnet bin/Debug/net10.0/eClientStubs.dll >bin/stubs.log 2>&1 < /dev/null &
echo $! > bin/stubs.pid
for _ in $(seq 1 120); do
  if up; then echo "eClient stand-ins up (pid $(cat bin/stubs.pid)): http://127.0.0.1:$dp/distributer https://127.0.0.1:$sp http://127.0.0.1:$pp"; exit 0; fi
  kill -0 "$(cat bin/stubs.pid)" 2>/dev/null || { cat bin/stubs.log; exit 1; }
  sleep 0.5
done
echo "eClient stand-ins did not answer in time" >&2; cat bin/stubs.log >&2; exit 1
