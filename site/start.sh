#!/usr/bin/env bash
# Starts the site on 127.0.0.1: the service stand-in, the FastCGI server (Mono's ASP.NET),
# nginx, at the ports nginx.conf names, and the SMTP server (Debian's aiosmtpd) at the host and
# port web.config's mailSettings name, saving the site's mail into the Maildir App_Data/Mail.
# Ctrl+C stops all four. Build first: bash test.sh.
set -euo pipefail
cd "$(dirname "$0")"
listen=$(sed -n 's/^ *listen \(.*\);/\1/p' nginx.conf)
fastcgi=$(sed -n 's/^ *fastcgi_pass \(.*\):\(.*\);/--address=\1 --port=\2/p' nginx.conf)
smtp=$(sed -n 's/^ *<network host="\(.*\)" port="\(.*\)".*/\1:\2/p' web.config)
mkdir -p App_Data
mono ../stubs/Service/bin/Debug/Galrotia.SYNOLIO.Service.exe &
pids=$!
fastcgi-mono-server4 --applications=/:. --socket=tcp $fastcgi &
pids="$pids $!"
nginx -p "$PWD/" -c nginx.conf &
pids="$pids $!"
/usr/bin/aiosmtpd -n -l "$smtp" -c aiosmtpd.handlers.Mailbox App_Data/Mail &
pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT
trap 'exit 0' INT TERM
echo "The site is at http://$listen/ (sitemap: http://$listen/sitemap.xml); its mail goes to site/App_Data/Mail/new"
wait
