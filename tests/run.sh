#!/usr/bin/env bash
# Installs what the build and the tests need (Debian packages, NuGet restore), builds everything
# and runs the tests under Mono and Xvfb. Ends with the line "N passed, N failed".
set -eu
cd "$(dirname "$0")/.."
need="mono-devel libgdiplus xvfb xauth python3-pyftpdlib"
if ! dpkg -s $need >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $need
fi
dotnet build Excel_Norrelin.sln
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
log=$(mktemp)
MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/Excel_Norrelin.Tests.dll -parallel none 2>&1 | tee "$log" || true
totals=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -n 1)
read -r total errors failed skipped <<<"$(echo "$totals" | tr -dc '0-9 ' | tr -s ' ')"
total=${total:-0}; errors=${errors:-0}; failed=${failed:-0}; skipped=${skipped:-0}
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
[ "$total" -gt 0 ] && [ $((errors + failed)) -eq 0 ]
