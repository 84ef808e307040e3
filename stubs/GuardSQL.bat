#!/bin/sh
# Stand-in for the Windows script GuardSQL.bat that ConfigConsole runs to set up the guard
# database server: starts a private MariaDB server on port 3606 (root with an empty password,
# data in $GUARD_DB_DIR, /var/tmp/guard-db unless set) and loads the guard schema
# (005_MonitorForms/guard.sql). Running it again while the server is up only loads the schema
# again, which changes nothing. Link it beside ConfigConsole.exe (see the README).
here=$(dirname "$(readlink -f "$0")")
data=${GUARD_DB_DIR:-/var/tmp/guard-db}
if ! mysqladmin -h127.0.0.1 -P3606 -uroot ping >/dev/null 2>&1; then
  [ -d "$data/mysql" ] || mysql_install_db --no-defaults --datadir="$data" --user=root \
    --auth-root-authentication-method=normal >"$data.log" 2>&1 || { cat "$data.log"; exit 1; }
  setsid mysqld --no-defaults --datadir="$data" --port=3606 --socket="$data/mysqld.sock" \
    --pid-file="$data/mysqld.pid" --user=root >>"$data.log" 2>&1 < /dev/null &
  i=0
  until mysqladmin -h127.0.0.1 -P3606 -uroot ping >/dev/null 2>&1; do
    i=$((i + 1)); [ $i -gt 60 ] && { cat "$data.log"; exit 1; }; sleep 0.5
  done
fi
mysql -h127.0.0.1 -P3606 -uroot < "$here/../005_MonitorForms/guard.sql"
