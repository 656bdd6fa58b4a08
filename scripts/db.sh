#!/bin/sh
# Starts MariaDB on 127.0.0.1:3306 with a data folder of the project's own (.db/), creates the
# practice database and its user and loads the schema; also the vendor server's stand-in database
# (stubs/vendor-server) and maps db.server.example to this machine. Running it twice is fine.
# Database, user and password: NORMETO_DB (default normeto), user and password "normeto".
set -e
cd "$(dirname "$0")/.."
DIR="$PWD/.db"
DB="${NORMETO_DB:-normeto}"
SOCK="$DIR/mysqld.sock"
if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$DIR/data/mysql" ]; then
    mkdir -p "$DIR/data"
    mariadb-install-db --user=root --datadir="$DIR/data" --auth-root-authentication-method=normal >/dev/null
  fi
  mariadbd --user=root --datadir="$DIR/data" --socket="$SOCK" --bind-address=127.0.0.1 --port=3306 \
    --pid-file="$DIR/mysqld.pid" --log-error="$DIR/error.log" --skip-name-resolve >/dev/null 2>&1 &
  for i in $(seq 60); do mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
fi
SQL="mariadb --socket=$SOCK -uroot"
$SQL -e "CREATE USER IF NOT EXISTS 'normeto'@'%' IDENTIFIED BY 'normeto'; CREATE USER IF NOT EXISTS 'normeto'@'localhost' IDENTIFIED BY 'normeto';"
if [ "$1" = "--reset" ]; then $SQL -e "DROP DATABASE IF EXISTS \`$DB\`"; fi
if ! $SQL -e "USE \`$DB\`" 2>/dev/null; then
  $SQL -e "CREATE DATABASE \`$DB\`; GRANT ALL ON \`$DB\`.* TO 'normeto'@'%'; GRANT ALL ON \`$DB\`.* TO 'normeto'@'localhost';"
  for f in normetolibs/sql/*.sql; do $SQL "$DB" < "$f"; done
fi
if [ -f stubs/vendor-server/schema.sql ] && ! $SQL -e "USE YOUR_DATABASE" 2>/dev/null; then
  $SQL -e "CREATE DATABASE YOUR_DATABASE; CREATE USER IF NOT EXISTS 'YOUR_USER'@'%' IDENTIFIED BY 'YOUR_PASSWORD'; CREATE USER IF NOT EXISTS 'YOUR_USER'@'localhost' IDENTIFIED BY 'YOUR_PASSWORD'; GRANT ALL ON YOUR_DATABASE.* TO 'YOUR_USER'@'%'; GRANT ALL ON YOUR_DATABASE.* TO 'YOUR_USER'@'localhost';"
  $SQL YOUR_DATABASE < stubs/vendor-server/schema.sql
fi
grep -q "db.server.example" /etc/hosts || echo "127.0.0.1 db.server.example" >> /etc/hosts
