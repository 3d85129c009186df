set -e
command -v mariadbd >/dev/null || { apt-get update && apt-get install -y mariadb-server; }
service mariadb start
mariadb -e 'USE compose' 2>/dev/null || { mariadb -e 'CREATE DATABASE compose'; mariadb compose < jobs.sql; }
