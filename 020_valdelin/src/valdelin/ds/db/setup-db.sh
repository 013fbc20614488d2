#!/bin/bash
# Sets up the test server's datastore (valdelin.ds) on PostgreSQL through ODBC: installs the Debian
# packages if missing, starts the cluster (it listens on loopback only), lets the role in from
# 127.0.0.1 without a password, creates the role, the database and the schema (schema.sql next to
# this file), and registers the PostgreSQL ODBC driver with unixODBC. Runs as root; running it
# again changes nothing.
# Usage: setup-db.sh [database] [role]      (defaults: valdelin valdelin)
set -eu
DB=${1:-valdelin}
ROLE=${2:-valdelin}
HERE=$(cd "$(dirname "$0")" && pwd)
cd /    # psql runs as postgres, which may not enter the caller's folder
export DEBIAN_FRONTEND=noninteractive

if ! dpkg -s postgresql odbc-postgresql unixodbc >/dev/null 2>&1; then
    apt-get update -qq && apt-get install -y -qq postgresql odbc-postgresql unixodbc >/dev/null
fi

# The first cluster, or a new one of the installed server version.
if [ -z "$(pg_lsclusters -h)" ]; then
    pg_createcluster "$(ls /usr/lib/postgresql | sort -V | tail -1)" main >/dev/null
fi
read -r VER CLUSTER PORT _ <<< "$(pg_lsclusters -h | head -1)"

HBA=/etc/postgresql/$VER/$CLUSTER/pg_hba.conf
LINE="host $DB $ROLE 127.0.0.1/32 trust"
grep -qxF "$LINE" "$HBA" || sed -i "1i $LINE" "$HBA"
if pg_ctlcluster "$VER" "$CLUSTER" status >/dev/null 2>&1; then
    pg_ctlcluster "$VER" "$CLUSTER" reload
else
    pg_ctlcluster "$VER" "$CLUSTER" start
fi

PSQL="runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -p $PORT -v db=$DB -v role=$ROLE"
$PSQL <<'SQL'
SELECT format('CREATE ROLE %I LOGIN', :'role')
	WHERE NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'role') \gexec
SELECT format('CREATE DATABASE %I OWNER %I', :'db', :'role')
	WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = :'db') \gexec
-- DbController writes dates into its queries as month/day/year text.
ALTER DATABASE :"db" SET datestyle = 'ISO, MDY';
SQL
PGOPTIONS="-c client_min_messages=warning" psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$PORT" -U "$ROLE" -d "$DB" -f "$HERE/schema.sql"

# The driver named in the server's connection string, without its per-process log files in /tmp.
if ! odbcinst -q -d -n "PostgreSQL Unicode" 2>/dev/null | grep -qx "CommLog=0"; then
    DRV=$(mktemp)
    printf '[PostgreSQL Unicode]\nDescription=PostgreSQL ODBC driver (Unicode version)\nDriver=psqlodbcw.so\nSetup=libodbcpsqlS.so\nDebug=0\nCommLog=0\n' > "$DRV"
    odbcinst -i -d -f "$DRV" >/dev/null
    rm -f "$DRV"
fi
