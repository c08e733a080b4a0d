#!/bin/bash
# Builds the native stand-in (bin/libcommon_native.so) and adds dllmap.config, pointing at it, to
# the given program config (common.exe.config) unless it is there already. Run by common.csproj
# after each build off Windows; needs gcc, libx11-dev and libxres-dev.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
lib="$here/bin/libcommon_native.so"
if [ ! -f "$lib" ] || [ "$here/common_native.c" -nt "$lib" ]; then
  mkdir -p "$here/bin"
  gcc -shared -fPIC -O2 -o "$lib" "$here/common_native.c" -lX11 -lXRes
fi
config="$1"
if ! grep -q "$lib" "$config"; then
  sed "s#@LIB@#$lib#" "$here/dllmap.config" > "$config.dllmap"
  sed -i -e "/<\/configuration>/{r $config.dllmap" -e "d}" "$config"
  echo "</configuration>" >> "$config"
  rm "$config.dllmap"
fi
