#!/usr/bin/env bash
# Builds the class library and the stand-ins into site/bin, and puts jQuery and Bootstrap 3 (npm registry) into site/lib.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/BusinessAccessLayer/BusinessAccessLayer.csproj" -v q -nologo
dotnet build "$root/stubs/DevExpress.StandIn.csproj" -v q -nologo
if [ ! -f "$root/site/lib/bootstrap/js/bootstrap.min.js" ]; then
  npm install --silent --no-audit --no-fund --prefix "$root/run/npm" jquery@3.7.1 bootstrap@3.4.1
  mkdir -p "$root/site/lib"
  cp -r "$root/run/npm/node_modules/jquery/dist" "$root/site/lib/jquery"
  cp -r "$root/run/npm/node_modules/bootstrap/dist" "$root/site/lib/bootstrap"
fi
