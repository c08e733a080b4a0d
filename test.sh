#!/bin/bash
# Builds every program and runs all the tests (each program's part lives in tests/<program>.sh).
set -euo pipefail
cd "$(dirname "$0")"
status=0
for part in tests/*.sh; do
  echo "== $part"
  bash "$part" || status=1
done
exit $status
