#!/usr/bin/env bash
# Starts the site through start.sh, runs the tests against it, and stops the site.
cd "$(dirname "$0")" || exit 1
./start.sh &
site=$!
trap 'kill $site; wait $site' EXIT
for i in $(seq 180); do
    kill -0 $site || exit 1
    curl -sf -o /dev/null http://127.0.0.1:8080/Input.aspx && break
    sleep 1
done
dotnet test tests
