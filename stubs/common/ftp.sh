#!/bin/bash
# Stand-in set-up for common's FTP server (the code's fixed FTP host can't be had here): Debian's
# pyftpdlib (python3-pyftpdlib, run by ftp_server.py) on 127.0.0.1 serves a folder laid out as
# ftp_client.cs / frmDown_file / frmLocal_mobule / do_download expect, filled from real builds:
#   tool/<frm_Name>.Dll            module stand-ins (stubs/common/module), one per seeded module
#   bin/client_Common.dll, bin/client_Standard.dll   placeholders (common.exe holds those classes here)
#   remote/eRemote_Server.exe, remote/Newtonsoft.Json.dll   (stubs/common/eRemote_Server)
#   eClient.exe                    common.exe as built (version 1.0)
#   web/eClient.exe                common.exe built again as the newer version (COMMON_FTP_NEW_VER)
# Usage: ftp.sh build [ROOT]      build the stand-ins and fill ROOT
#        ftp.sh install DIR       put eUpdate.exe and remote/eRemote_Server.exe beside DIR/common.exe
#        ftp.sh start [ROOT]      start the server in the background, wait until it answers
#        ftp.sh stop              stop the server started by 'start'   (ROOT: stubs/common/bin/ftp)
# Settings (environment): COMMON_FTP_PORT (2121), COMMON_FTP_PASSWORD (common-ftp), user administrator;
# COMMON_MODULES (the seed's frm_Names), COMMON_MODULE_VER (1.0.0.0 = sys_module.file_Ver).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
repo="$(cd "$here/../.." && pwd)"
port="${COMMON_FTP_PORT:-2121}"
password="${COMMON_FTP_PASSWORD:-common-ftp}"
modules="${COMMON_MODULES:-JCSJ_SPDA XS_XSKPZD SPKC_KCMXB MZ_MZGH}"
module_ver="${COMMON_MODULE_VER:-1.0.0.0}"
new_ver="${COMMON_FTP_NEW_VER:-1.1.0.0}"
out="$here/bin"
root="${2:-$out/ftp}"
build() { dotnet build "$@" -c Release -nologo -v q -clp:"ErrorsOnly;NoSummary"; }

case "${1:-}" in
build)
  mkdir -p "$root/tool" "$root/bin" "$root/remote" "$root/web"
  for name in $modules client_Common client_Standard; do
    ver="$module_ver"; case "$name" in client_*) ver=1.0.0.0;; esac
    build "$here/module/module.csproj" -p:AssemblyName="$name" -p:Version="$ver" -o "$out/module/$name"
    case "$name" in
      client_*) cp "$out/module/$name/$name.dll" "$root/bin/$name.dll";;
      *) cp "$out/module/$name/$name.dll" "$root/tool/$name.Dll";;
    esac
  done
  build "$here/eRemote_Server/eRemote_Server.csproj" -o "$out/eRemote_Server"
  cp "$out/eRemote_Server/eRemote_Server.exe" "$out/eRemote_Server/Newtonsoft.Json.dll" "$root/remote/"
  build "$here/eUpdate/eUpdate.csproj" -o "$out/eUpdate"
  # common.exe twice, with its own intermediate folders so the usual build of src/common is untouched.
  for v in 1.0 "$new_ver"; do
    build "$repo/src/common/common.csproj" -p:Version="$v" -p:IntermediateOutputPath="obj/ftp-$v/" -o "$out/common-$v"
  done
  cp "$out/common-1.0/common.exe" "$root/eClient.exe"
  cp "$out/common-$new_ver/common.exe" "$root/web/eClient.exe"
  echo "FTP folder filled: $root"
  ;;
install)
  dir="${2:?program folder}"
  mkdir -p "$dir/remote"
  cp "$out/eUpdate/eUpdate.exe" "$out/eUpdate/eUpdate.exe.config" "$dir/"
  cp "$out/eRemote_Server/eRemote_Server.exe" "$out/eRemote_Server/Newtonsoft.Json.dll" "$dir/remote/"
  ;;
start)
  [ -d "$root/tool" ] || { echo "run '$0 build' first" >&2; exit 1; }
  setsid /usr/bin/python3 "$here/ftp_server.py" "$root" "$port" "$password" >"$out/ftp.log" 2>&1 < /dev/null &
  echo $! > "$out/ftp.pid"
  for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && { echo "FTP server on 127.0.0.1:$port (pid $(cat "$out/ftp.pid"))"; exit 0; }
    sleep 0.2
  done
  echo "FTP server did not start, see $out/ftp.log" >&2; exit 1
  ;;
stop)
  [ -f "$out/ftp.pid" ] && kill "$(cat "$out/ftp.pid")" 2>/dev/null; rm -f "$out/ftp.pid"
  ;;
*)
  sed -n '2,15p' "$0"; exit 2
  ;;
esac
