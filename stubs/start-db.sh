#!/usr/bin/env bash
# Starts the Oracle stand-in: Debian's MariaDB server on 127.0.0.1:1521 with its own data folder (stubs/db-data),
# the database ora (DBConnection's service name), DBConnection's user and password, and the schema beside
# DBConnection.cs. Stop it with: mariadb-admin --no-defaults --socket=stubs/db-data/mysqld.sock shutdown
set -euo pipefail
cd "$(dirname "$0")"
data="$PWD/db-data"
sql="mariadb --no-defaults --socket=$data/mysqld.sock -u root"
if [ ! -d "$data/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$data" > /dev/null
fi
if ! $sql -e 'SELECT 1' > /dev/null 2>&1; then
    mariadbd --no-defaults --user=root --datadir="$data" --socket="$data/mysqld.sock" --pid-file="$data/mysqld.pid" \
        --bind-address=127.0.0.1 --port=1521 > "$data/server.log" 2>&1 &
    for _ in $(seq 60); do $sql -e 'SELECT 1' > /dev/null 2>&1 && break; sleep 1; done
fi
$sql <<'SQL'
CREATE DATABASE IF NOT EXISTS ora;
CREATE USER IF NOT EXISTS '<db-user>'@'%' IDENTIFIED BY '<db-password>';
CREATE USER IF NOT EXISTS '<db-user>'@'localhost' IDENTIFIED BY '<db-password>';
GRANT ALL ON ora.* TO '<db-user>'@'%';
GRANT ALL ON ora.* TO '<db-user>'@'localhost';
SQL
$sql ora < ../src/HeartBeat/SQLConnection/schema.sql
echo "Oracle stand-in (MariaDB) up on 127.0.0.1:1521"
