#!/usr/bin/env bash
# Brings MariaDB up on this machine and loads db/*.sql (in name order) when they are not loaded yet.
# Used by .ci/run and by the README's commands. Runs as root; needs mariadb-server, no systemd.
set -e
here=$(cd "$(dirname "$0")" && pwd)
# Names of tables and schemas are case-insensitive, as on SQL Server; the job scheduler (db/72) runs, also after the
# server restarts.
conf=/etc/mysql/mariadb.conf.d/60-dataservice.cnf
mkdir -p "$(dirname "$conf")"
printf '[mysqld]\nlower_case_table_names = 1\nevent_scheduler = ON\n' > "$conf"
start() {
  service mariadb start >/dev/null 2>&1 || service mysql start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
}
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  start
elif [ "$(mysql -N -e 'SELECT @@lower_case_table_names, @@event_scheduler')" != "$(printf '1\tON')" ]; then
  # up before the settings above: restart it with them
  service mariadb stop >/dev/null 2>&1 || mysqladmin shutdown
  for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 || break; sleep 1; done
  start
fi
sum=$(cat "$here"/*.sql 2>/dev/null | md5sum | cut -d' ' -f1)
loaded=$(mysql -N -e "SELECT Value FROM setup.Loaded" 2>/dev/null || true)
if [ "$sum" != "$loaded" ]; then
  for f in "$here"/*.sql; do [ -e "$f" ] && mysql < "$f"; done
  mysql -e "CREATE DATABASE IF NOT EXISTS setup; CREATE OR REPLACE TABLE setup.Loaded (Value varchar(64)); INSERT INTO setup.Loaded VALUES ('$sum');"
fi
