#!/usr/bin/env bash
# Stops the stand-in that start.sh started, by the process ids it wrote.
run=$(cd "$(dirname "$0")" && pwd)/run
for pid in "$run/nginx.pid" "$run/fastcgi.pid"; do
  [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null
  rm -f "$pid"
done
exit 0
