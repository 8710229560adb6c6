#!/usr/bin/env bash
# Starts the backend stand-in on 127.0.0.1, then the example with http_proxy pointing at it.
# Usage: bash example/baslat.sh <name> <password> <seconds>
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-5080}
dotnet build Oyun.slnx -v q -nologo >/dev/null
dotnet stubs/ZombieDb/bin/Debug/net10.0/ZombieDb.dll --urls "http://127.0.0.1:$port" &
db=$!
trap 'kill $db' EXIT
sleep 2
http_proxy="http://127.0.0.1:$port" dotnet example/bin/Debug/net10.0/Example.dll "$@"
