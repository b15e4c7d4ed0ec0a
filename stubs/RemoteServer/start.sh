#!/bin/sh
# Starts the remote project server stand-in on 127.0.0.1: start.sh <data folder> [port]
# The data folder holds users.txt ("user<TAB>password" lines) and one folder a project.
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/bin/Debug/Garletor.RemoteServer.exe" ] || dotnet build "$here/Garletor.RemoteServer.csproj" >/dev/null || exit 1
exec mono "$here/bin/Debug/Garletor.RemoteServer.exe" "$@"
