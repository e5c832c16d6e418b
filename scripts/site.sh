#!/usr/bin/env bash
# Usage: scripts/site.sh start|stop  (PORT, default 8080)
# start: the database (created when absent), the build, and the site on http://127.0.0.1:$PORT/Index.aspx,
# served by mono's FastCGI server behind nginx, both bound to 127.0.0.1 and left running in the background.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${PORT:-8080}
fcgi=$((port + 1000))
run=$root/run/$port
case "${1:-start}" in
stop)
  [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
  [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true
  rm -f "$run/fastcgi.pid"
  exit 0 ;;
start) ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
"$0" stop
"$root/scripts/db.sh"
"$root/scripts/build.sh"
mkdir -p "$run/tmp" /tmp/timeattendance-mail
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_body_temp_path $run/tmp/body;
  fastcgi_temp_path $run/tmp/fastcgi;
  proxy_temp_path $run/tmp/proxy;
  uwsgi_temp_path $run/tmp/uwsgi;
  scgi_temp_path $run/tmp/scgi;
  server {
    listen 127.0.0.1:$port;
    root $root/site;
    index Index.aspx;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$root/site/" /socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/Index.aspx" || true)
  [ "$code" = 200 ] && { echo "The site is at http://127.0.0.1:$port/Index.aspx"; exit 0; }
  sleep 1
done
echo "The site did not answer; see $run/fastcgi.log" >&2
exit 1
