#!/usr/bin/env bash
# Stand-in for the SQL Server that the library was written for: starts the local PostgreSQL 15
# (installing Debian's package where it is missing), sets the postgres user's password, creates
# the FenlalioArchive database and loads src/Sql/ArchiveFileResourceMap.sql. Run it as root from
# anywhere; it can be run again.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v pg_ctlcluster >/dev/null || [ ! -d /etc/postgresql/15/main ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start

su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\""
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'FenlalioArchive'\"" | grep -q 1; then
  su postgres -c "createdb FenlalioArchive"
fi
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d FenlalioArchive" < src/Sql/ArchiveFileResourceMap.sql
