#!/usr/bin/env bash
# Creates the database $1 (default datadeal) afresh on the Oracle stand-in and loads into it the
# stand-in's functions, then the tables, sequences and procedures of db/.
set -e
here=$(cd "$(dirname "$0")" && pwd)
db=${1:-datadeal}
sql="mariadb --socket=/tmp/datadeal-mariadb.sock"
$sql -e "DROP DATABASE IF EXISTS $db; CREATE DATABASE $db"
# In procedures, {db} names this database (a package's procedures live in a schema of its own).
cat "$here/../stubs/oracle/functions.sql" "$here"/tables/*.sql "$here/sequences.sql" \
  $(ls "$here"/procedures/*.sql 2>/dev/null) | sed "s/{db}/$db/g" | $sql "$db"
