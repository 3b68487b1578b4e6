#!/usr/bin/env bash
# Builds the site and serves src/ on http://127.0.0.1:8080 until stopped.
cd "$(dirname "$0")" || exit 1
dotnet build src || exit 1
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$PWD/" -c stubs/nginx.conf &
web=$!
trap 'kill $web $fastcgi 2>/dev/null; wait' EXIT INT TERM
wait
