#!/bin/bash
# Starts PostgreSQL and MariaDB and creates the role, user and databases the tests use.
set -e
pg_ctlcluster 15 main start 2>/dev/null || true
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='cubed'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE cubed LOGIN CREATEDB PASSWORD 'cubed'\""
for db in cubed_test cubed_engine cubed_source cubed_mdx; do
    su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='$db'\"" | grep -q 1 ||
        su postgres -c "psql -qc 'CREATE DATABASE $db OWNER cubed'"
done
service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 & sleep 5)
mysql -e "CREATE DATABASE IF NOT EXISTS cubed_source; CREATE USER IF NOT EXISTS 'cubed'@'localhost' IDENTIFIED BY 'cubed'; GRANT ALL ON cubed_source.* TO 'cubed'@'localhost';"
