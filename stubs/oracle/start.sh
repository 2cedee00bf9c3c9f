#!/usr/bin/env bash
# Oracle stand-in: starts MariaDB in Oracle mode (my.cnf beside this file) on a fresh data
# directory, bound to 127.0.0.1:3307, with the user datadeal/datadeal that the App.config files name.
set -e
here=$(cd "$(dirname "$0")" && pwd)
data=${1:-/tmp/datadeal-mariadb}
sock=/tmp/datadeal-mariadb.sock
if mariadb-admin --socket=$sock ping >/dev/null 2>&1; then
  mariadb-admin --socket=$sock shutdown
fi
rm -rf "$data" && mkdir -p "$data"
mariadb-install-db --no-defaults --datadir="$data" --user=root --skip-test-db >/dev/null
mariadbd --defaults-file="$here/my.cnf" --datadir="$data" --user=root >"$data.log" 2>&1 &
for i in $(seq 60); do
  mariadb-admin --socket=$sock ping >/dev/null 2>&1 && break
  sleep 1
done
mariadb --socket=$sock -e "CREATE USER 'datadeal'@'127.0.0.1' IDENTIFIED BY 'datadeal';
  GRANT ALL ON *.* TO 'datadeal'@'127.0.0.1';"
echo "Oracle stand-in: MariaDB on 127.0.0.1:3307 (socket $sock)"
