#!/usr/bin/env bash
# Builds, then starts the application server stand-in on its default root, the FastCGI server with the
# page's web folder and nginx in front of it; stopping this script stops all three.
set -e
cd "$(dirname "$0")"
dotnet build DotNetToWasp/DotNetToWasp.csproj
dotnet build stubs/AppServer/AppServer.csproj
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
mono stubs/AppServer/bin/Debug/net48/AppServer.exe &
fastcgi-mono-server4 /applications=/:"$PWD/DotNetToWasp/src/ejbUnderJta" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c host/nginx.conf &
echo "http://localhost:8080/Client.aspx"
wait
