#!/usr/bin/env bash
# Builds SYBEVAN and starts it at http://127.0.0.1:8095 (nginx -> fastcgi-mono-server4 on 127.0.0.1:9000),
# with the Google stand-in at http://127.0.0.1:8096. "./start.sh stop" stops all three.
# Logs, pids and the Google stand-in's data file are in .run/ (SYBEVAN_RUN); the database and the
# Exchange stand-in's mailboxes in SYBEVAN.Web/App_Data.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
WEB=$ROOT/SYBEVAN.Web
RUN=${SYBEVAN_RUN:-$ROOT/.run}
mkdir -p "$RUN"

for name in nginx fastcgi google; do
    if [ -f "$RUN/$name.pid" ]; then
        kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
        rm -f "$RUN/$name.pid"
    fi
done
[ "$1" = "stop" ] && exit 0
sleep 1

dotnet build "$ROOT/SYBEVAN.sln" -nologo -v q
mkdir -p "$RUN/home" "$RUN/tmp" "$WEB/App_Data/Exchange/mailer@mail.example/Calendar"
[ -f "$RUN/google-data.json" ] || cp "$ROOT/stubs/GoogleStandIn/google-data.json" "$RUN/google-data.json"

HOME=$RUN/home TMPDIR=$RUN/tmp MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:"$WEB" \
    /socket=tcp:127.0.0.1:9000 >>"$RUN/site.log" 2>&1 < /dev/null &
echo $! > "$RUN/fastcgi.pid"
setsid mono "$ROOT/stubs/GoogleStandIn/bin/Debug/net48/GoogleStandIn.exe" "$RUN/google-data.json" \
    http://127.0.0.1:8096/ >>"$RUN/google.log" 2>&1 < /dev/null &
echo $! > "$RUN/google.pid"
sed -e "s|RUNDIR|$RUN|g" -e "s|WEBROOT|$WEB|g" "$ROOT/nginx.conf" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"

for i in $(seq 1 90); do
    if curl -sf -o /dev/null -m 60 http://127.0.0.1:8095/; then
        echo "SYBEVAN is running at http://127.0.0.1:8095/ (logs in $RUN)"
        exit 0
    fi
    sleep 1
done
echo "SYBEVAN did not answer; see $RUN/site.log" >&2
exit 1
