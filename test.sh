#!/usr/bin/env bash
# Builds the library (into site/bin), the stand-ins and the tests, then runs the tests under Mono.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build tests -nologo -v q
log=$(mktemp)
# A run that hangs is stopped after ten minutes and fails.
status=0
timeout 600 mono tests/bin/Debug/Galrotia.SYNOLIO.Site.Core.Tests.exe -noColor "$@" | tee "$log" || status=$?
# xunit's summary, "Total: T, Errors: E, Failed: F, Skipped: S, Not Run: N", as one closing line.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\), Not Run: \([0-9]*\).*/\1 \2 \3 \4 \5/p' "$log" |
  awk '{ print "tests: " $1 - $2 - $3 - $4 - $5 " passed, " $2 + $3 " failed, " $4 " skipped" }'
rm -f "$log"
exit $status
