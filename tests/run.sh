#!/usr/bin/env bash
# Builds and runs the tests under Mono and Xvfb, against a SQL Server stand-in on a fresh database
# (127.0.0.1:14331) and a local mail server (127.0.0.1:2526), both stopped afterwards.
set -u
cd "$(dirname "$0")/.."
. stubs/servers.sh
work=$(mktemp -d)
trap 'kill ${SQL_PID:-} ${MAIL_PID:-} 2>/dev/null; rm -rf "$work"' EXIT
start_servers 14331 "$work/test.db" 2526 "$work/mail" "$work" || exit 1
DALVERO_MAILDIR="$work/mail" MONO_IOMAP=all xvfb-run -a dotnet test tests/DalveRo.Tests "$@"
