#!/usr/bin/env bash
# Installs what a fresh machine lacks, builds SYBEVAN, starts it on a fresh database (start.sh) and runs every
# test with xunit's console runner under Mono. Ends with the line "N passed, N failed".
set -e
cd "$(dirname "$0")"
ROOT=$PWD
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null \
    || ! command -v curl >/dev/null; then
    apt-get update && apt-get install -y mono-complete mono-fastcgi-server4 nginx-light curl
fi
export SYBEVAN_RUN=$ROOT/.run
./start.sh stop
rm -rf "$ROOT/SYBEVAN.Web/App_Data" "$SYBEVAN_RUN"
./start.sh
trap '"$ROOT/start.sh" stop' EXIT

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
# MONO_IOMAP as for the site (start.sh): the code builds Windows paths (EmailFactory)
MONO_IOMAP=all mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$ROOT/tests/bin/Debug/net48/SYBEVAN.Tests.dll" \
    -parallel none -xml "$SYBEVAN_RUN/tests.xml"
set -e
passed=$(grep -o ' passed="[0-9]*"' "$SYBEVAN_RUN/tests.xml" | head -1 | grep -o '[0-9]*')
failed=$(grep -o ' failed="[0-9]*"' "$SYBEVAN_RUN/tests.xml" | head -1 | grep -o '[0-9]*')
echo "${passed:-0} passed, ${failed:-0} failed" | tee "$SYBEVAN_RUN/summary.txt"
[ "${failed:-1}" = 0 ] && [ "${passed:-0}" != 0 ]
