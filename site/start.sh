#!/usr/bin/env bash
# Starts the site on 127.0.0.1: the service stand-in, the FastCGI server (Mono's ASP.NET) and
# nginx, at the ports nginx.conf names. Ctrl+C stops all three. Build first: bash test.sh.
set -euo pipefail
cd "$(dirname "$0")"
listen=$(sed -n 's/^ *listen \(.*\);/\1/p' nginx.conf)
fastcgi=$(sed -n 's/^ *fastcgi_pass \(.*\):\(.*\);/--address=\1 --port=\2/p' nginx.conf)
mkdir -p App_Data
mono ../stubs/Service/bin/Debug/Galrotia.SYNOLIO.Service.exe &
pids=$!
fastcgi-mono-server4 --applications=/:. --socket=tcp $fastcgi &
pids="$pids $!"
nginx -p "$PWD/" -c nginx.conf &
pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT
trap 'exit 0' INT TERM
echo "The site is at http://$listen/ (sitemap: http://$listen/sitemap.xml)"
wait
