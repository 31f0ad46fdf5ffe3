#!/bin/bash
# ./run.sh start: starts the site on http://127.0.0.1:8080/ (the client deployment) and
# http://127.0.0.1:8080/admin/ (a copy with IsAdminUser on).
# ./run.sh test: the same on a freshly created database, then the tests.
set -e
cd "$(dirname "$0")"
pkill -f fastcgi-mono-server4 || true
nginx -p "$PWD" -c conf/nginx.conf -s stop 2>/dev/null || true
pg_ctlcluster 15 main start 2>/dev/null || true
psql_pg() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
if [ "$1" = test ]; then psql_pg -c "DROP DATABASE IF EXISTS mf WITH (FORCE)"; fi
if ! psql_pg -tAc "SELECT 1 FROM pg_database WHERE datname = 'mf'" | grep -q 1; then
    psql_pg -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'mf'" | grep -q 1 || psql_pg -c "CREATE ROLE mf LOGIN PASSWORD 'mf'"
    psql_pg -c "CREATE DATABASE mf OWNER mf"
    PGPASSWORD=mf psql -q -v ON_ERROR_STOP=1 -h localhost -U mf mf -f db/schema.sql -f db/data.sql
fi
dotnet build lib -v q -nologo
admin=/tmp/ft-admin-site
rm -rf "$admin" && cp -r src "$admin"
sed -i 's/"IsAdminUser" value="false"/"IsAdminUser" value="true"/' "$admin/web.config"
fastcgi-mono-server4 --applications=/:"$PWD/src",/admin:"$admin" --socket=tcp:127.0.0.1:9000 >/tmp/ft-fastcgi.log 2>&1 &
nginx -p "$PWD" -c conf/nginx.conf
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/stubs/SignIn.aspx && break; sleep 1; done
echo "Site: http://127.0.0.1:8080/stubs/SignIn.aspx (administrators: http://127.0.0.1:8080/admin/stubs/SignIn.aspx)"
if [ "$1" = test ]; then dotnet test tests; fi
