#!/usr/bin/env bash
# Builds the library (into site/bin), the stand-ins and the tests, then runs the tests under Mono.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build tests -nologo -v q
log=$(mktemp)
run() {
  timeout 120 mono tests/bin/Debug/Galrotia.SYNOLIO.Site.Core.Tests.exe -noColor "$@" | tee "$log"
}
# Mono's net.tcp listener now and then loses a connection to the service stand-in, and the call
# waits forever (README): only a run that hung like that is run again, three times at the most.
for attempt in 1 2 3 4; do
  status=0
  run "$@" || status=$?
  [ "$status" = 124 ] || break
  echo "The test run hung on a lost connection to the service stand-in; stopping its site hosts."
  pkill -f "fastcgi-mono-server4.exe --applications=/:. --socket=tcp --address=127.0.0.1" || true
  pkill -f "nginx -p /tmp/synolio-site" || true
done
# xunit's summary, "Total: T, Errors: E, Failed: F, Skipped: S, Not Run: N", as one closing line.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\), Not Run: \([0-9]*\).*/\1 \2 \3 \4 \5/p' "$log" |
  awk '{ print "tests: " $1 - $2 - $3 - $4 - $5 " passed, " $2 + $3 " failed, " $4 " skipped" }'
rm -f "$log"
exit $status
