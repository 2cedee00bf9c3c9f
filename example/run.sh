#!/usr/bin/env bash
# Runs the example: starts the Oracle stand-in unless it answers, loads db/ into the database
# datadeal with a few SYSTEM_POLICY rows, builds and runs the host's part under Mono (zh-CN).
set -e
cd "$(dirname "$0")/.."
mariadb-admin --socket=/tmp/datadeal-mariadb.sock ping >/dev/null 2>&1 || stubs/oracle/start.sh
db/load.sh datadeal
mariadb --socket=/tmp/datadeal-mariadb.sock datadeal -e "INSERT INTO SYSTEM_POLICY VALUES (2, 'true');
  INSERT INTO SYSTEM_POLICY VALUES (5, 'Save1|Save2'); INSERT INTO SYSTEM_POLICY VALUES (8, '500');
  INSERT INTO SYSTEM_POLICY VALUES (14, '10');"
dotnet build example/Example.csproj -v q -nologo
cd example/bin/Debug/net48 && MONO_EVENTLOG_TYPE=local:$PWD/eventlog LANG=zh_CN.UTF-8 mono Example.exe
