#!/bin/bash
# Starts the panel (web root 002_renvazo/src) on 127.0.0.1:$PORT: fastcgi-mono-server4 behind nginx.
#   PORT=8080 002_renvazo/start.sh        start (App_Data/soldenex.db is made from App_Data/schema.sql when absent)
#   PORT=8080 002_renvazo/start.sh stop   stop
#   DB=/path/x.db                         another database: served from a web root of links under the run dir
#   OUTSIDE=127.0.0.1:9091                with DB: the outside services' stand-in at that address (web.config: 8091)
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
SRC=$HERE/src
PORT=${PORT:-8080}
RUN=/tmp/renvazo-$PORT
if [ "$1" = stop ]; then
  for f in nginx mono; do
    pid=$(cat "$RUN/$f.pid" 2>/dev/null) || continue
    grep -qa "$RUN" "/proc/$pid/cmdline" 2>/dev/null || continue   # a stale pid may be another program's now
    kill "$pid" 2>/dev/null || true
    for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
  done
  rm -f "$RUN/nginx.pid" "$RUN/mono.pid" "$RUN/fcgi.sock"
  exit 0
fi
bash "$0" stop
mkdir -p "$RUN"
ROOT=$SRC
DB=${DB:-$SRC/App_Data/soldenex.db}
[ -f "$DB" ] || sqlite3 "$DB" < "$SRC/App_Data/schema.sql" || { rm -f "$DB"; exit 1; }
if [ "$DB" != "$SRC/App_Data/soldenex.db" ]; then
  # 同一网站, 另一个数据库: 链接 src 的各项, web.config 换成指向 $DB 的副本
  ROOT=$RUN/root
  rm -rf "$ROOT" && mkdir -p "$ROOT"
  # xml/ (自定义主机价格, 管理员可改) 复制一份, 其余链接
  for f in "$SRC"/*; do case $(basename "$f") in web.config) ;; xml) cp -r "$f" "$ROOT/" ;; *) ln -s "$f" "$ROOT/" ;; esac; done
  sed "s|Data Source=[^;]*;|Data Source=$(cd "$(dirname "$DB")" && pwd)/$(basename "$DB");|" "$SRC/web.config" > "$ROOT/web.config"
  [ -z "$OUTSIDE" ] || sed -i "s|127.0.0.1:8091|$OUTSIDE|g" "$ROOT/web.config"
fi
sed -e "s|@RUN@|$RUN|g" -e "s|@ROOT@|$ROOT|g" -e "s|@PORT@|$PORT|g" "$HERE/nginx.conf" > "$RUN/nginx.conf"
rm -f "$RUN/fcgi.sock"
MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:"$ROOT" /socket=unix:"$RUN/fcgi.sock" \
  > "$RUN/mono.log" 2>&1 < /dev/null &
echo $! > "$RUN/mono.pid"
nginx -c "$RUN/nginx.conf" -e "$RUN/error.log"
for i in $(seq 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/" || true)
  case $code in 000|502|504) sleep 1 ;; *) echo "panel on http://127.0.0.1:$PORT/ (db $DB)"; exit 0 ;; esac
done
echo "panel did not answer; see $RUN" >&2
exit 1
