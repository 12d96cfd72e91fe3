#!/usr/bin/env bash
# Starts the database (PostgreSQL behind the SQL Server stand-in) and the program.
set -euo pipefail
cd "$(dirname "$0")"
export LANG=es_CL.UTF-8 LC_ALL=es_CL.UTF-8 MONO_IOMAP=all
SIC_KEEP_DB=1 bash stubs/start-db.sh
bash stubs/printer.sh
bash stubs/sii.sh
bash stubs/mail.sh
mkdir -p "$HOME/Desktop"  # the load of an envelope opens its file dialog there; Mono refuses a missing folder
dotnet build SIC.csproj -nologo -v q
exec mono bin/Debug/net48/SIC.exe
