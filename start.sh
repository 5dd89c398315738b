#!/usr/bin/env bash
# Starts DalveRo on this machine: the SQL Server stand-in on 127.0.0.1:14330 over var/DalveRo.db,
# the local mail server on 127.0.0.1:2525 (mail kept in var/mail), then the program under Mono.
set -e
cd "$(dirname "$0")"
. stubs/servers.sh
mkdir -p var
dotnet build src/DalveRo.csproj -nologo -v q
start_servers 14330 var/DalveRo.db 2525 var/mail var
cd stubs/browser # the help button's launcher (see its file)
MONO_IOMAP=all exec mono ../../src/bin/Debug/net48/DalveRo.exe
