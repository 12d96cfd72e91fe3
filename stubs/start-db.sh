#!/usr/bin/env bash
# Stand-in for SQL Server: starts PostgreSQL (the engine behind the stand-in) and the TDS server
# stubs/SqlServer (SQL Server's protocol on 127.0.0.1:1433, browser on UDP 1434) that forwards to it.
# Idempotent: (re)initialises the cluster when missing, recreates database `sic` from db/*.sql and
# stubs/seed.sql on every run (SIC_KEEP_DB=1 keeps an existing database), restarts the stand-in.
# Environment: SIC_PGDATA (default /tmp/sic-pg), SIC_PGPORT (default 5433), SIC_TDSPORT (default 1433),
# SIC_STANDIN_TRACE=1 logs every translated statement. Sample login: admin / admin123 (stubs/seed.sql).
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/.." && pwd)"
PGDATA="${SIC_PGDATA:-/tmp/sic-pg}"
PGPORT="${SIC_PGPORT:-5433}"
TDSPORT="${SIC_TDSPORT:-1433}"
PGBIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
[ -x "$PGBIN/initdb" ] || PGBIN="$(dirname "$(command -v initdb)")"
LOG="$PGDATA.standin.log"
export LANG=C.UTF-8 LC_ALL=C.UTF-8

# initdb refuses root: run PostgreSQL as user postgres when we are root.
if [ "$(id -u)" = 0 ]; then
  id postgres >/dev/null 2>&1 || useradd -r -m postgres
  as_pg() { runuser -u postgres -- "$@"; }
else
  as_pg() { "$@"; }
fi

mkdir -p "$PGDATA"
[ "$(id -u)" = 0 ] && chown postgres "$PGDATA"
chmod 700 "$PGDATA"
if [ ! -f "$PGDATA/PG_VERSION" ]; then
  as_pg "$PGBIN/initdb" -D "$PGDATA" -U postgres -E UTF8 --locale=C.UTF-8 --auth-local=trust --auth-host=scram-sha-256 >/dev/null
  cat >> "$PGDATA/postgresql.conf" <<EOF
listen_addresses = '127.0.0.1'
port = $PGPORT
unix_socket_directories = '$PGDATA'
datestyle = 'iso, dmy'
lc_messages = 'C.UTF-8'
max_connections = 300
EOF
  printf 'local all all trust\nhost all all 127.0.0.1/32 scram-sha-256\n' > "$PGDATA/pg_hba.conf"
fi
if ! as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
  as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/postgres.log" -w start >/dev/null
fi
PSQL=("$PGBIN/psql" -h "$PGDATA" -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1 -q -X)

exists=$(as_pg "${PSQL[@]}" -d postgres -Atc "select 1 from pg_database where datname='sic'")
if [ -z "$exists" ] || [ "${SIC_KEEP_DB:-0}" != 1 ]; then
  as_pg "${PSQL[@]}" -d postgres -c "drop database if exists sic with (force)" -c "create database sic encoding 'UTF8' template template0"
  as_pg "${PSQL[@]}" -d sic <<'EOF'
do $$ begin
  if not exists (select 1 from pg_roles where rolname='sic_usuarios') then create role sic_usuarios nologin; end if;
  if not exists (select 1 from pg_roles where rolname='usuario_consulta') then create role usuario_consulta nologin; end if;
  if not exists (select 1 from pg_roles where rolname='operador') then create role operador nologin; end if;
  if not exists (select 1 from pg_roles where rolname='usr_consulta') then create role usr_consulta nologin; end if;
end $$;
grant usuario_consulta, operador, usr_consulta to sic_usuarios;
create schema dbo; create schema datoscomunes;
alter database sic set search_path = dbo, public;
alter database sic set datestyle = 'iso, dmy';
EOF
  files=("$HERE/SqlServer/compat.sql")
  for f in "$ROOT"/db/*.sql; do [ -e "$f" ] && files+=("$f"); done
  [ -f "$HERE/seed.sql" ] && files+=("$HERE/seed.sql")
  for f in "${files[@]}"; do
    as_pg "${PSQL[@]}" -d sic -c "set search_path = dbo, public" -f "$f" || { echo "start-db: failed loading $f" >&2; exit 1; }
  done
  as_pg "${PSQL[@]}" -d sic <<'EOF'
do $$ declare r text; begin
  for r in select unnest(array['sic_usuarios','usuario_consulta','operador','usr_consulta']) loop
    execute format('grant usage, create on schema dbo, datoscomunes, public to %I', r);
    execute format('grant all on all tables in schema dbo, datoscomunes, public to %I', r);
    execute format('grant all on all sequences in schema dbo, datoscomunes, public to %I', r);
    execute format('grant all on all functions in schema dbo, datoscomunes, public to %I', r);
    execute format('alter default privileges in schema dbo, datoscomunes grant all on tables to %I', r);
    execute format('alter default privileges in schema dbo, datoscomunes grant all on sequences to %I', r);
    execute format('alter default privileges in schema dbo, datoscomunes grant all on functions to %I', r);
  end loop;
end $$;
EOF
fi

# Build and (re)start the stand-in.
"$HERE/stop-db.sh" --standin-only >/dev/null 2>&1 || true
dotnet build -c Release -nologo -v q "$HERE/SqlServer/SqlServerStandIn.csproj" >/dev/null
DLL="$HERE/SqlServer/bin/Release/net10.0/SqlServerStandIn.dll"
SIC_PGPORT="$PGPORT" SIC_TDSPORT="$TDSPORT" nohup dotnet "$DLL" > "$LOG" 2>&1 &
SPID=$!
echo $SPID > "$PGDATA.standin.pid"
for i in $(seq 1 100); do
  kill -0 $SPID 2>/dev/null || break
  if (exec 3<>/dev/tcp/127.0.0.1/$TDSPORT) 2>/dev/null; then
    echo "SQL Server stand-in on 127.0.0.1:$TDSPORT (instance SQLEXPRESS), PostgreSQL on 127.0.0.1:$PGPORT; log $LOG"
    exit 0
  fi
  sleep 0.2
done
echo "start-db: the stand-in did not start; see $LOG" >&2
cat "$LOG" >&2
exit 1
