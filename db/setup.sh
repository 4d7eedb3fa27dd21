#!/bin/sh
# Starts a PostgreSQL 15 cluster on 127.0.0.1 (own data folder, run as the postgres user) and creates the
# database from db/schema.sql (then db/schema.modules.sql when present). Re-running recreates the database.
#   BOM_PGPORT  port (default 5433)      BOM_PGDATA  data folder (default /tmp/bompg)
#   BOM_PGDB    database name (default bom)
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=${BOM_PGPORT:-5433}
DATA=${BOM_PGDATA:-/tmp/bompg}
DB=${BOM_PGDB:-bom}
BIN=/usr/lib/postgresql/15/bin

if [ ! -x "$BIN/initdb" ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -qq && apt-get install -y -qq postgresql-15 >/dev/null
fi
[ -x "$BIN/initdb" ] || BIN=$(dirname "$(ls /usr/lib/postgresql/*/bin/initdb | tail -1)")

# run as postgres when we are root (PostgreSQL refuses root)
if [ "$(id -u)" = "0" ]; then
    AS="runuser -u postgres --"
    command -v runuser >/dev/null 2>&1 || AS="su postgres -s /bin/sh -c"
else
    AS=""
fi
run() {
    if [ "$AS" = "su postgres -s /bin/sh -c" ]; then su postgres -s /bin/sh -c "$*"; else $AS "$@"; fi
}

if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"
    [ -n "$AS" ] && chown postgres:postgres "$DATA"
    chmod 700 "$DATA"
    run "$BIN/initdb" -D "$DATA" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
fi

if ! run "$BIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1; then
    run "$BIN/pg_ctl" -D "$DATA" -l "$DATA/server.log" -w \
        -o "-c listen_addresses=127.0.0.1 -c port=$PORT -c unix_socket_directories=$DATA" start >/dev/null
fi

# psql is only a client: it runs as the calling user over TCP
export PGOPTIONS="-c client_min_messages=warning"
PSQL="$BIN/psql -h 127.0.0.1 -p $PORT -U postgres -v ON_ERROR_STOP=1 -q -X"
$PSQL -d postgres -c "DROP DATABASE IF EXISTS $DB WITH (FORCE)" >/dev/null
$PSQL -d postgres -c "CREATE DATABASE $DB" >/dev/null
$PSQL -d "$DB" < "$HERE/schema.sql" >/dev/null
if [ -f "$HERE/schema.modules.sql" ]; then
    $PSQL -d "$DB" < "$HERE/schema.modules.sql" >/dev/null
fi
echo "PostgreSQL on 127.0.0.1:$PORT, database $DB ready (Host=127.0.0.1;Port=$PORT;Database=$DB;Username=postgres)"
