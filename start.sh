#!/bin/bash
# Builds the screen, creates the database when it is missing, and serves
# UID02806A.aspx through fastcgi-mono-server4 behind nginx on 127.0.0.1 until stopped (Ctrl-C).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-9080}"
RUN="$ROOT/.run"

dotnet build "$ROOT/src/Ixlelin.csproj" -nologo -v quiet
if [ ! -f "$ROOT/web/App_Data/ixlelin.db" ]; then
    sqlite3 "$ROOT/web/App_Data/ixlelin.db" < "$ROOT/db/ixlelin.sql"
fi

mkdir -p "$RUN/tmp"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log off;
    client_body_buffer_size 1m;
    fastcgi_max_temp_file_size 0;
    client_body_temp_path $RUN/tmp/body;
    proxy_temp_path $RUN/tmp/proxy;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/web;
        location / {
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" > "$RUN/fastcgi.log" 2>&1 &
FASTCGI_PID=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINX_PID=$!
trap 'kill $NGINX_PID $FASTCGI_PID 2>/dev/null; wait 2>/dev/null' EXIT INT TERM

URL="http://127.0.0.1:$PORT/UID02806A.aspx?ZZLiveBlock=ADMIN-LIVE-BLOCK"
for _ in $(seq 60); do
    curl -sf -o /dev/null "$URL" && break
    sleep 1
done
echo "Serving $URL (log: $RUN/fastcgi.log; Ctrl-C stops)"
wait $NGINX_PID $FASTCGI_PID
