#!/bin/bash
# Starts alroRex: MariaDB (creating the database on first run), the sign-in service on
# 127.0.0.1:8081 and the web application on 127.0.0.1:8080, each under fastcgi-mono-server4
# behind nginx. Prints the sign-in URL when the first page answers.
#
#   bash start.sh            build if needed and start, serving src/
#   bash start.sh DIR        the same, serving DIR as the web root (also WEBROOT=DIR)
#   bash start.sh stop       stop what start.sh started
#
# Logs and pid files are kept in .run/ (or RUNDIR).
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
RUN="${RUNDIR:-$ROOT/.run}"
AUTHROOT="$ROOT/stubs/AuthService"
URL="http://127.0.0.1:8080/Login.aspx"

stop_pid() {
    local f="$RUN/$1.pid" pid
    [ -f "$f" ] || return 0
    pid="$(cat "$f")"
    kill "$pid" 2>/dev/null || true
    for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    kill -9 "$pid" 2>/dev/null || true
    rm -f "$f"
}

stop_all() {
    stop_pid nginx
    stop_pid web
    stop_pid auth
    if [ -f "$RUN/mariadb.started" ]; then
        mysqladmin shutdown 2>/dev/null || true
        rm -f "$RUN/mariadb.started"
    fi
}

# True when $1 is missing or older than any source file under the folders that follow it.
stale() {
    local dll="$1"; shift
    [ -f "$dll" ] || return 0
    [ -n "$(find "$@" \( -name '*.cs' -o -name '*.csproj' \) -not -path '*/obj/*' -newer "$dll" -print -quit)" ]
}

if [ "$1" = "stop" ]; then
    stop_all
    echo "stopped"
    exit 0
fi

WEBROOT="${1:-${WEBROOT:-$ROOT/src}}"
WEBROOT="$(cd "$WEBROOT" && pwd)"
mkdir -p "$RUN"
stop_pid nginx; stop_pid web; stop_pid auth

# Build
if [ "$WEBROOT" = "$ROOT/src" ] && stale "$ROOT/src/bin/alroRex.dll" "$ROOT/src" "$ROOT/stubs"; then
    dotnet build "$ROOT/src/alroRex.csproj" -nologo -v q
fi
if stale "$AUTHROOT/bin/AuthService.dll" "$AUTHROOT"; then
    dotnet build "$AUTHROOT/AuthService.csproj" -nologo -v q
fi

# Database
if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld 2>/dev/null || true
    nohup mysqld_safe >"$RUN/mariadb.log" 2>&1 &
    touch "$RUN/mariadb.started"
    for _ in $(seq 1 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
    mysqladmin ping >/dev/null || { echo "MariaDB did not start: see $RUN/mariadb.log"; exit 1; }
fi
bash "$ROOT/db/setup.sh"

# Sign-in service (unless one already answers) and web application
answer() { curl -s -o /dev/null -w '%{http_code}' --max-time 300 "$1" || true; }
export MONO_IOMAP=all
AUTH=own
if [ "$(answer http://127.0.0.1:8081/UserService.asmx)" = "200" ]; then
    AUTH=running
else
    nohup fastcgi-mono-server4 /applications=/:"$AUTHROOT" /socket=tcp:127.0.0.1:9001 >"$RUN/auth.log" 2>&1 &
    echo $! >"$RUN/auth.pid"
fi
nohup fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:9000 >"$RUN/web.log" 2>&1 &
echo $! >"$RUN/web.pid"

# nginx
sed -e "s|@RUN@|$RUN|g" -e "s|@WEBROOT@|$WEBROOT|g" -e "s|@AUTHROOT@|$AUTHROOT|g" \
    "$ROOT/deploy/nginx.conf" >"$RUN/nginx.conf"
[ "$AUTH" = own ] || sed -i '/# sign-in service:/,/# end of sign-in service/d' "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" -p "$RUN"

# The first request compiles the pages: wait for both to answer.
for _ in $(seq 1 60); do
    code="$(answer http://127.0.0.1:8081/UserService.asmx)"
    [ "$code" != "000" ] && [ "$code" != "502" ] && break
    sleep 2
done
for _ in $(seq 1 60); do
    code="$(answer "$URL")"
    [ "$code" = "200" ] && break
    sleep 2
done
if [ "$code" != "200" ]; then
    echo "$URL answered $code: see $RUN/web.log"
    exit 1
fi
echo "$URL"
