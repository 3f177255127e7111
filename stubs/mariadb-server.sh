#!/bin/bash
# Stand-in for the product's database server: Debian's MariaDB on 127.0.0.1:3306, root@localhost
# with the password that Optimizador Plus shows by default (login through the unix socket kept),
# and the stand-in facti database, stubs/facti.sql, loaded afresh into a database named facti.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"

if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
fi

mariadb -uroot <<'SQL'
ALTER USER root@localhost IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('PASSWORD_PLACEHOLDER');
DROP DATABASE IF EXISTS facti;
CREATE DATABASE facti;
SQL
mariadb -uroot facti < "$here/facti.sql"
echo "MariaDB on 127.0.0.1:3306, database facti loaded"
