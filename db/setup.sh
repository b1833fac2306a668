#!/bin/bash
# Creates the alrorex database and its user on the running local MariaDB and, when the database is
# new (no GI_USERS table yet), loads the schema, the stored procedures and the first data.
# Safe to run again: an existing database is left as it is, unless ALROREX_DB_RELOAD is set (as
# CI sets it), which drops it first so that it is loaded afresh from db/.
set -e
cd "$(dirname "$0")"

# root signs in through the socket, so it must run as the system's root user.
SQL="mariadb -u root"
if [ "$(id -u)" != "0" ]; then
    SQL="sudo mariadb -u root"
fi

if [ -n "$ALROREX_DB_RELOAD" ]; then
    $SQL -e "DROP DATABASE IF EXISTS alrorex"
fi

$SQL <<'SQL'
CREATE DATABASE IF NOT EXISTS alrorex CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'alrorex'@'127.0.0.1' IDENTIFIED BY 'alrorex';
CREATE USER IF NOT EXISTS 'alrorex'@'localhost' IDENTIFIED BY 'alrorex';
GRANT ALL PRIVILEGES ON alrorex.* TO 'alrorex'@'127.0.0.1';
GRANT ALL PRIVILEGES ON alrorex.* TO 'alrorex'@'localhost';
SQL

if [ -z "$($SQL -N -e "SELECT 1 FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'alrorex' AND TABLE_NAME = 'GI_USERS'")" ]; then
    for f in schema.sql procedures.sql data.sql; do
        $SQL alrorex < "$f"
    done
    echo "Database alrorex created."
else
    echo "Database alrorex is in place."
fi
