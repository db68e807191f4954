#!/bin/bash
# Builds and starts the program: roles.db from Roles.sql, the SQL Server stand-in, the site; "test" runs the tests on it.
cd "$(dirname "$0")" && dotnet build Roles.slnx || exit 1
rm -f roles.db && sqlite3 roles.db < EntityDAL/Roles.sql
trap 'kill $(jobs -p)' EXIT
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll roles.db &
dotnet Web/bin/Debug/net10.0/Web.dll &
[ "$1" = test ] || wait
for i in {1..60}; do curl -so /dev/null http://localhost:64000/ && break; sleep 1; done
dotnet test --no-build Roles.slnx
