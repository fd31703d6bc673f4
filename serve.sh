#!/usr/bin/env bash
# Builds the library, copies it into SITE_DIR/bin and serves SITE_DIR on 127.0.0.1:PORT with
# fastcgi-mono-server4 behind nginx, both on loopback. Both stop when this script ends.
# Usage: ./serve.sh SITE_DIR PORT
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
site=$(cd "$1" && pwd)
port=$2
fcgi=$((port + 1))

dotnet build "$here/src" -c Release -nologo -v q
mkdir -p "$site/bin"
cp "$here/src/bin/Release/net48/WebUI.WebControls.dll" "$site/bin/"

run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
nginx -e "$run/error.log" -c "$run/nginx.conf" &
echo "serving $site on http://127.0.0.1:$port/"
wait -n
