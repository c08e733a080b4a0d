#!/bin/bash
# CI set-up for src/common (the shell): installs Mono with Windows Forms, an X server, PostgreSQL,
# the FTP server package and the native stand-in's build tools; loads the database afresh
# (src/common/sql) and serves the FTP folder (stubs/common/ftp.sh).
# "packages": only install what is missing (start-common.sh uses this).
set -euo pipefail
cd "$(dirname "$0")/.."
packages="mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil xvfb xauth openbox
  x11-utils fonts-wqy-microhei postgresql python3-pyftpdlib gcc libc6-dev libx11-dev libxres-dev"
# shellcheck disable=SC2086
dpkg -s $packages >/dev/null 2>&1 || DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
[ "${1:-}" = packages ] && exit 0
bash src/common/sql/setup.sh --fresh
bash stubs/common/ftp.sh build
(exec 3<>/dev/tcp/127.0.0.1/"${COMMON_FTP_PORT:-2121}") 2>/dev/null || bash stubs/common/ftp.sh start
