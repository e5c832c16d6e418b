#!/usr/bin/env bash
# Starts MariaDB if it is not running; creates the demo database from db/ (always with "fresh", else only when absent).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
mariadb-admin ping >/dev/null 2>&1 || service mariadb start >/dev/null
if [ "${1:-}" = fresh ] || ! mariadb -e "USE timeattendance" 2>/dev/null; then
  for f in schema procedures reports timesheet demo; do mariadb < "$root/db/$f.sql"; done
fi
