#!/usr/bin/env bash
# Starts the game-data server stand-in on a free loopback port, then the example with HttpClient
# pointed at it (http_proxy). The player's commands come on standard input.
set -e
cd "$(dirname "$0")/.."
dotnet build example/Example.csproj -nologo -v q > /dev/null
exec 3< <(python3 stubs/server/server.py 0 2> /dev/null)
server=$!
trap 'kill $server' EXIT
read -r port <&3
http_proxy=http://127.0.0.1:$port dotnet example/bin/Debug/net10.0/Example.dll
