#!/usr/bin/env bash
# Builds the example site and serves it at http://127.0.0.1:8080/Default.aspx: nginx in front of
# Mono's fastcgi-mono-server4. Runs in the foreground; Ctrl+C (or the end of either server) stops both.
set -eu
here="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$here/ASPNetExample.csproj"
mkdir -p "$here/run"

fastcgi-mono-server4 /applications=/:"$here/src" /socket=tcp:127.0.0.1:9000 &
mono_pid=$!
nginx -p "$here/" -c nginx.conf &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait' EXIT INT TERM

echo "Serving http://127.0.0.1:8080/Default.aspx"
wait -n
