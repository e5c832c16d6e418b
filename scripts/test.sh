#!/usr/bin/env bash
# Builds and tests: a fresh demo database with tests/test-data.sql, the site on 127.0.0.1:${PORT:-8081}, the tests in tests/; stops the site it started.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export PORT=${PORT:-8081}
"$root/scripts/db.sh" fresh
mariadb < "$root/tests/test-data.sql"
trap '"$root/scripts/site.sh" stop' EXIT
"$root/scripts/site.sh" start
out=$(mktemp)
set +e
SITE_URL="http://127.0.0.1:$PORT/" dotnet test "$root/tests/TimeAttendance.Tests.csproj" --logger "console;verbosity=normal" | tee "$out"
status=${PIPESTATUS[0]}
set -e
echo "$(grep -oP '^\s*Passed: \K\d+' "$out" | tail -1 || echo 0) passed, $(grep -oP '^\s*Failed: \K\d+' "$out" | tail -1 || echo 0) failed"
exit "$status"
