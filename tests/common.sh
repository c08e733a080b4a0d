#!/bin/bash
# Builds common and its tests and runs them with Mono's xunit console runner on an Xvfb screen.
# Needs PostgreSQL with the shell's database (started here if it is not running).
set -euo pipefail
repo="$(cd "$(dirname "$0")/.." && pwd)"
bash "$repo/src/common/sql/setup.sh"
# the local FTP server the download tests fetch from (as in start-common.sh)
[ -d "$repo/stubs/common/bin/ftp/tool" ] || bash "$repo/stubs/common/ftp.sh" build
(exec 3<>/dev/tcp/127.0.0.1/"${COMMON_FTP_PORT:-2121}") 2>/dev/null || bash "$repo/stubs/common/ftp.sh" start
dotnet build "$repo/tests/common.Tests/common.Tests.csproj" -c Release -nologo -v q -clp:ErrorsOnly
out="$repo/tests/common.Tests/bin/Release/net48"
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
# The runner sits beside the tests (Application.StartupPath is their folder) and runs them in its own
# app domain with their config (no domain unload to abort the program's background work at the end).
cp "$packages/xunit.runner.console/2.9.3/tools/net48/"* "$out/"
cp "$out/common.Tests.dll.config" "$out/xunit.console.exe.config"
cd "$out"
PATH="$repo/stubs/common:$PATH" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1366x768x24" \
  timeout 900 mono xunit.console.exe common.Tests.dll -noappdomain -parallel none
