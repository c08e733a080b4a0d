#!/bin/bash
# Starts common (the shell): installs what is missing, makes sure PostgreSQL runs with the schema and
# seed, builds, serves the FTP folder, and runs common.exe with Mono (MONO_IOMAP=all) on $DISPLAY, or
# on a new Xvfb screen (with openbox, which maximises the window) when there is none.
# --fresh: load the database anew and forget the registration code, as on a new install.
set -euo pipefail
repo="$(cd "$(dirname "$0")" && pwd)"
bash "$repo/.ci/common.sh" packages
bash "$repo/src/common/sql/setup.sh" "$@"
dotnet build "$repo/src/common/common.csproj" -c Release -nologo -v q -clp:ErrorsOnly
out="$repo/src/common/bin/Release/net48"
[ "${1:-}" = --fresh ] && rm -f "$out/sysCode"
[ -d "$repo/stubs/common/bin/ftp/tool" ] || bash "$repo/stubs/common/ftp.sh" build
(exec 3<>/dev/tcp/127.0.0.1/"${COMMON_FTP_PORT:-2121}") 2>/dev/null || bash "$repo/stubs/common/ftp.sh" start
bash "$repo/stubs/common/ftp.sh" install "$out"
pids=()
if [ -z "${DISPLAY:-}" ]; then
  n=50; while [ -e "/tmp/.X11-unix/X$n" ] || [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
  Xvfb ":$n" -screen 0 1366x768x24 >/dev/null 2>&1 & pids+=($!)
  export DISPLAY=":$n"
  sleep 1
  openbox >/dev/null 2>&1 & pids+=($!)
  echo "common runs on Xvfb $DISPLAY (screenshot: import -display $DISPLAY -window root shot.png)"
fi
cd "$out"
status=0
PATH="$repo/stubs/common:$PATH" MONO_IOMAP=all mono common.exe || status=$?
[ ${#pids[@]} -eq 0 ] || kill "${pids[@]}" 2>/dev/null || true
exit $status
