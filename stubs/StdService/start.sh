#!/usr/bin/env bash
# Starts the stand-in of the business web service (StdService.asmx, AcceptPhotos.aspx) on 127.0.0.1:
# fastcgi-mono-server4 runs the ASP.NET site in this folder behind nginx, which also serves uploads/.
# The port is STDSERVICE_PORT (default 8765); runtime state goes to run/ and uploads/ (both ignored).
set -euo pipefail
site=$(cd "$(dirname "$0")" && pwd)
run=$site/run
port=${STDSERVICE_PORT:-8765}
mkdir -p "$run/tmp" "$site/uploads"
[ -f "$site/bin/StdServiceStub.dll" ] || dotnet build "$site/StdService.csproj"
cat > "$run/nginx.conf" <<CONF
$([ "$(id -u)" = 0 ] && echo "user root;")
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  access_log off;
  client_max_body_size 200m;
  client_body_temp_path $run/tmp;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location /uploads/ { }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((port + 1));
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf" -p "$run"
for _ in $(seq 120); do
  if curl -sf -o /dev/null "http://127.0.0.1:$port/StdService.asmx"; then
    echo "StdService stand-in at http://127.0.0.1:$port/StdService.asmx"
    exit 0
  fi
  sleep 0.5
done
echo "StdService stand-in did not answer; see $run" >&2
exit 1
