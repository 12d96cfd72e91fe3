#!/usr/bin/env bash
# Builds the program, the SQL Server stand-in and the tests, starts the database, and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
export LANG=es_CL.UTF-8 LC_ALL=es_CL.UTF-8 MONO_IOMAP=all
bash stubs/start-db.sh
bash stubs/printer.sh
bash stubs/sii.sh
bash stubs/mail.sh
mkdir -p "$HOME/Desktop"  # the load of an envelope opens its file dialog there; Mono refuses a missing folder
dotnet build tests/SIC.Tests/SIC.Tests.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
timeout 1800 xvfb-run -a mono "$runner" tests/SIC.Tests/bin/Debug/net48/SIC.Tests.dll -parallel none -noshadow | tee /tmp/sic-tests.log
rc=${PIPESTATUS[0]}
set -e
line=$(grep -o "Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*" /tmp/sic-tests.log | tail -1)
total=$(echo "$line" | sed -E 's/Total: ([0-9]+).*/\1/'); errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+)/\1/')
echo "$((total - failed - errors)) passed, $((failed + errors)) failed"
exit $rc
