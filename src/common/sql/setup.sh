#!/bin/bash
# Makes sure PostgreSQL runs on 127.0.0.1:5432 with the shell's database "common" (role common,
# password common), loading schema.sql and seed.sql when the database is new.
# --fresh: drop the database first, so it is loaded anew.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
psql_su() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }

pg_lsclusters -h | grep -q online || service postgresql start >/dev/null
for _ in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done

[ "$(psql_su "-c \"select 1 from pg_roles where rolname='common'\"")" = 1 ] ||
  psql_su "-c \"create role common login password 'common'\""
[ "${1:-}" = --fresh ] && psql_su "-c 'drop database if exists common'"
if [ "$(psql_su "-c \"select 1 from pg_database where datname='common'\"")" != 1 ]; then
  psql_su "-c 'create database common owner common'"
  PGPASSWORD=common psql -h 127.0.0.1 -U common -d common -v ON_ERROR_STOP=1 -q \
    -f "$here/schema.sql" -f "$here/seed.sql" >/dev/null
  echo "database common loaded"
fi
