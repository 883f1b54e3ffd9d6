#!/bin/bash
# Stands in for the maker's server (web service over SQL Server, which can't be had): starts the
# local MariaDB server if none answers, creates the database and user the program's configuration
# names (appSettings DatabaseName, DatabaseUser, DatabasePassword; defaults cydedor/cydedor/cydedor),
# and loads schema.sql and then every other stubs/database/*.sql in name order. Idempotent; no input.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"

# The first configuration file that sets the key wins: the program's, then the data-layer tests'.
config_value() {
	local key="$1" default="$2" file value
	for file in "$root/CydeDor/App.config" "$root/CydeDor/app.config" "$root/tests/DAEIOBoard.Tests/app.config"; do
		if [ -f "$file" ]; then
			value="$(sed -n "s/.*<add[[:space:]]\+key=\"$key\"[[:space:]]\+value=\"\([^\"]*\)\".*/\1/p" "$file" | head -n 1)"
			if [ -n "$value" ]; then
				echo "$value"
				return
			fi
		fi
	done
	echo "$default"
}

db_name="$(config_value DatabaseName cydedor)"
db_user="$(config_value DatabaseUser cydedor)"
db_password="$(config_value DatabasePassword cydedor)"

mkdir -p /run/mysqld
chown mysql:mysql /run/mysqld

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
	if [ ! -d /var/lib/mysql/mysql ]; then
		mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
	fi
	nohup mysqld_safe --user=mysql >/dev/null 2>&1 </dev/null &
	disown || true
	for _ in $(seq 1 60); do
		if mariadb-admin ping --silent >/dev/null 2>&1; then
			break
		fi
		sleep 1
	done
	mariadb-admin ping --silent >/dev/null 2>&1 || { echo "MariaDB did not start" >&2; exit 1; }
fi

mariadb -uroot <<SQL
CREATE DATABASE IF NOT EXISTS \`$db_name\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$db_user'@'localhost' IDENTIFIED BY '$db_password';
CREATE USER IF NOT EXISTS '$db_user'@'127.0.0.1' IDENTIFIED BY '$db_password';
CREATE USER IF NOT EXISTS '$db_user'@'%' IDENTIFIED BY '$db_password';
GRANT ALL PRIVILEGES ON \`$db_name\`.* TO '$db_user'@'localhost';
GRANT ALL PRIVILEGES ON \`$db_name\`.* TO '$db_user'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$db_name\`.* TO '$db_user'@'%';
FLUSH PRIVILEGES;
SQL

mariadb -uroot "$db_name" < "$here/schema.sql"
for file in "$here"/*.sql; do
	if [ "$(basename "$file")" != "schema.sql" ]; then
		mariadb -uroot "$db_name" < "$file"
	fi
done
echo "MariaDB ready: database $db_name, user $db_user"
