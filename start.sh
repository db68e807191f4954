#!/bin/bash
# Starts the program: a database made from Roles.sql, the SQL Server stand-in over it, the site on http://localhost:64000/.
cd "$(dirname "$0")" && dotnet build Roles.slnx || exit 1
rm -f roles.db && sqlite3 roles.db < 004_EntityDAL/Roles.sql
trap 'kill 0' EXIT
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll roles.db &
dotnet 005_Web/bin/Debug/net10.0/Web.dll
