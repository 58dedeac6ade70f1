#!/usr/bin/env bash
# Builds the module, its stand-ins, the start and the tests, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/MELDADEX.RMS.Forms.Tests.csproj -nologo -v q
cd tests/bin/Debug
# Mono 6.8 with libgdiplus 6.1 now and then aborts in a font finalizer (double free); only such a crash
# (exit code 128 or more) is run again, up to three times in all. Each run has its own process group, so
# that what a crashed run leaves hanging is ended with it; gdb is not started on a crash.
for try in 1 2 3; do
  rc=0
  MONO_IOMAP=all MONO_DEBUG=no-gdb-backtrace setsid xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" MELDADEX.RMS.Forms.Tests.dll "$@" &
  pid=$!
  wait "$pid" || rc=$?
  kill -9 -- "-$pid" 2>/dev/null || true
  [ "$rc" -ge 128 ] || exit "$rc"
  echo "mono crashed (exit code $rc); running the tests again"
done
exit "$rc"
