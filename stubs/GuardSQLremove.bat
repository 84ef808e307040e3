#!/bin/sh
# Stand-in for the Windows script GuardSQLremove.bat that RemoveMySQL runs: stops the private
# guard database server that GuardSQL.bat started on port 3606 and removes its data.
data=${GUARD_DB_DIR:-/var/tmp/guard-db}
mysqladmin -h127.0.0.1 -P3606 -uroot shutdown 2>/dev/null
while [ -f "$data/mysqld.pid" ] && kill -0 "$(cat "$data/mysqld.pid")" 2>/dev/null; do sleep 0.2; done
rm -rf "$data" "$data.log"
