#!/bin/bash
# Builds, starts the program on a fresh database, runs the tests against it, then stops it.
cd "$(dirname "$0")"
setsid ./start.sh &
for i in $(seq 120); do curl -so /dev/null http://localhost:64000/ && break; sleep 1; done
dotnet test --no-build Roles.slnx
status=$?
kill -- -$!
exit $status
