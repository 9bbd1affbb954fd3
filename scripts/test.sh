#!/usr/bin/env bash
# Installs what is missing, builds everything, starts the SQL Server stand-in and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/install.sh
dotnet build Analizy.slnx -c Debug
data=$(mktemp -d)
dotnet bin/SqlServer/SqlServer.dll 1433 "$data" > "$data/sqlserver.log" 2>&1 &
sql=$!
trap 'kill $sql 2>/dev/null || true' EXIT
for i in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/Analizy.Tests.dll -parallel none
