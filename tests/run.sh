#!/usr/bin/env bash
# Builds the module, its stand-ins, the start and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/MELDADEX.RMS.Forms.Tests.csproj -nologo -v q
cd tests/bin/Debug
MONO_IOMAP=all xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" MELDADEX.RMS.Forms.Tests.dll "$@"
