#!/bin/bash
# Builds AppUIPNS, its stand-in services (stubs/AppUIPNS) and its tests, then runs the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/AppUIPNS/Services -nologo -v q
dotnet test tests/AppUIPNS.Tests -nologo
