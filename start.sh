#!/bin/sh
# The start: the game's server stand-in (stubs/GameServer) on 127.0.0.1, then the host with
# GAME_SERVER pointing at it. The server stops when the host ends. Port: GAME_SERVER_PORT (8085).
cd "$(dirname "$0")"
port=${GAME_SERVER_PORT:-8085}
dotnet build stubs/GameServer -nologo -v q -clp:ErrorsOnly || exit 1
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" >/dev/null &
server=$!
GAME_SERVER=http://127.0.0.1:$port dotnet run --project host
kill $server
