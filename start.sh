#!/usr/bin/env bash
# Builds the application and serves it at http://127.0.0.1:$PORT/ until stopped: nginx in front,
# fastcgi-mono-server4 on 127.0.0.1:$FASTCGI_PORT behind it.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
dotnet build src -nologo -v q
run=$(mktemp -d)
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$PORT;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi.conf;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
EOF
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FASTCGI_PORT &
host=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $host $web; wait; rm -rf "$run"' EXIT
trap exit INT TERM
wait
