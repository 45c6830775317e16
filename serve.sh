#!/usr/bin/env bash
# Starts the site on 127.0.0.1: fastcgi-mono-server4 behind nginx, until stopped (Ctrl-C).
# Usage: bash serve.sh [site folder, default src] [port, default 8080]
# The FastCGI port is the next one. The database App_Data/Database1.db is made from App_Data/Database1.sql when there is none.
set -eu
root=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${1:-$root/src}" && pwd)
port=${2:-8080}
fcgi_port=$((port + 1))
if [ "$site" = "$root/src" ]; then
    dotnet build "$root/src/melveRex.csproj" -v q -nologo
fi
[ -f "$site/App_Data/Database1.db" ] || sqlite3 "$site/App_Data/Database1.db" < "$site/App_Data/Database1.sql"
mkdir -p "$site/files"
run=$(mktemp -d)
mkdir -p "$run/temp"
chmod -R 777 "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
worker_processes 1;
events {}
http {
    access_log off;
    client_max_body_size 10m;
    client_body_temp_path $run/temp/body;
    fastcgi_temp_path $run/temp/fastcgi;
    proxy_temp_path $run/temp/proxy;
    uwsgi_temp_path $run/temp/uwsgi;
    scgi_temp_path $run/temp/scgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            fastcgi_pass 127.0.0.1:$fcgi_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi_port &
fcgi=$!
nginx -c "$run/nginx.conf" -p "$run" &
web=$!
trap 'kill $web $fcgi 2>/dev/null; wait; rm -rf "$run"' EXIT INT TERM
echo "Serving $site on http://127.0.0.1:$port/"
wait
