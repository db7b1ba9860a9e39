#!/usr/bin/env bash
# Starts PostgreSQL, gives this OS user a role, creates both databases and loads their schema; safe to run again.
set -e
cd "$(dirname "$0")"
for i in {1..30}; do pg_isready -q && break; pg_ctlcluster 15 main start || sleep 1; done
found() { runuser -u postgres -- psql -tA -v v="$2" <<<"SELECT 1 FROM $1 = :'v'" | grep -q 1; }
me=$(id -un)
found "pg_roles WHERE rolname" "$me" || runuser -u postgres -- createuser --createdb "$me"
for db in MyOrdersDB MyPersonnelDB; do
	found "pg_database WHERE datname" "$db" || createdb "$db"
	psql -d "$db" -q -v ON_ERROR_STOP=1 -f "$db.sql"
done
