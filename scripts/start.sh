#!/usr/bin/env bash
# Starts the SQL Server stand-in (127.0.0.1:1433, databases in ./data) and the main program; the program logs in
# through its login dialog. Under a display, or in Xvfb when there is none.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build Analizy.slnx -c Debug
mkdir -p data
dotnet bin/SqlServer/SqlServer.dll 1433 data > data/sqlserver.log 2>&1 &
sql=$!
trap 'kill $sql 2>/dev/null || true' EXIT
for i in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
cd bin
if [ -n "${DISPLAY:-}" ]; then
  MONO_IOMAP=all mono Analizy.exe "$@"
else
  MONO_IOMAP=all xvfb-run -a mono Analizy.exe "$@"
fi
