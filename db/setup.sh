#!/usr/bin/env bash
# Prepara la base de datos que usa el servicio: instala y arranca MariaDB, crea bd_talvitix con
# db/schema.sql y deja entrar por TCP a la cuenta de Properties/Settings.Designer.cs (userLocal root,
# passLocal, serverLocal localhost, portLocal 3306). Se puede correr otra vez: conserva los datos.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mariadbd >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
	service mariadb start
fi

mariadb -e "ALTER USER root@localhost IDENTIFIED VIA unix_socket OR mysql_native_password USING PASSWORD('CHANGE_ME');"
mariadb < schema.sql
