#!/bin/bash
# Stops the eClient stand-ins that start.sh started (by the pid it wrote).
here="$(cd "$(dirname "$0")" && pwd)"
if [ -s "$here/bin/stubs.pid" ]; then
  pid="$(cat "$here/bin/stubs.pid")"
  kill "$pid" 2>/dev/null || true
  for _ in $(seq 1 40); do kill -0 "$pid" 2>/dev/null || break; sleep 0.25; done
  rm -f "$here/bin/stubs.pid"
fi
