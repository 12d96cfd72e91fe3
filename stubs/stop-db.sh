#!/usr/bin/env bash
# Stand-in for SQL Server: stops the TDS stand-in (stubs/SqlServer) and the PostgreSQL cluster behind it.
# --standin-only stops just the stand-in. Environment as in start-db.sh (SIC_PGDATA, SIC_TDSPORT).
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PGDATA="${SIC_PGDATA:-/tmp/sic-pg}"
TDSPORT="${SIC_TDSPORT:-1433}"
stop_pid() { kill "$1" 2>/dev/null && for i in $(seq 1 50); do kill -0 "$1" 2>/dev/null || break; sleep 0.1; done; }
[ -f "$PGDATA.standin.pid" ] && stop_pid "$(cat "$PGDATA.standin.pid")"
rm -f "$PGDATA.standin.pid"
# a stand-in of this checkout serving the same TDS port whose pid file was lost
for pid in $(pgrep -f "SqlServer/bin/Release/net10.0/SqlServerStandIn.dll" 2>/dev/null); do
  grep -qzF "$HERE/SqlServer/bin/Release/net10.0/SqlServerStandIn.dll" "/proc/$pid/cmdline" 2>/dev/null || continue
  port=$(tr '\0' '\n' < "/proc/$pid/environ" 2>/dev/null | sed -n 's/^SIC_TDSPORT=//p')
  [ "${port:-1433}" = "$TDSPORT" ] && stop_pid "$pid"
done
[ "${1:-}" = --standin-only ] && exit 0
PGBIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
[ -x "$PGBIN/pg_ctl" ] || PGBIN="$(dirname "$(command -v pg_ctl)")"
if [ -f "$PGDATA/PG_VERSION" ]; then
  if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null 2>&1 || true
  else "$PGBIN/pg_ctl" -D "$PGDATA" -m fast stop >/dev/null 2>&1 || true; fi
fi
exit 0
