#!/usr/bin/env bash
# Builds everything and runs the tests under Mono (zh-CN) on the Oracle stand-in, which it starts
# unless it answers; loads db/ into the database datadeal_test (or $DATADEAL_TEST_DB) first.
# Arguments go to xunit.console, e.g. ./test.sh -class DataDeal.Tests.SystemTests
set -e
cd "$(dirname "$0")"
mariadb-admin --socket=/tmp/datadeal-mariadb.sock ping >/dev/null 2>&1 || stubs/oracle/start.sh
db/load.sh "${DATADEAL_TEST_DB:-datadeal_test}"
dotnet build DataDeal.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd tests/bin/Debug/net48
MONO_EVENTLOG_TYPE=local:$PWD/eventlog LANG=zh_CN.UTF-8 mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" DataDeal.Tests.dll "$@"
