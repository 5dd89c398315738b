# Sourced by start.sh and tests/run.sh: starts, on this machine, what DalveRo talks to.
# - stubs/SqlServer: the stand-in for SQL Server (a TDS listener over a SQLite file).
# - python3-aiosmtpd (Debian's): a local mail server that keeps each mail in a Maildir.
# Usage: start_servers SQL_PORT DB_FILE MAIL_PORT MAIL_DIR LOG_DIR; each is skipped when its port is already taken.
port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start_servers() {
  dotnet build "$(dirname "${BASH_SOURCE[0]}")/SqlServer" -nologo -v q >"$5/sqlserver-build.log" || { cat "$5/sqlserver-build.log"; return 1; }
  if ! port_open "$1"; then
    dotnet "$(dirname "${BASH_SOURCE[0]}")/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$1" "$2" \
      "$(dirname "${BASH_SOURCE[0]}")/../database/DalveRo.sql" >"$5/sqlserver.log" 2>&1 &
    SQL_PID=$!
  fi
  if ! port_open "$3"; then
    /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$3" -c aiosmtpd.handlers.Mailbox "$4" >"$5/mail.log" 2>&1 &
    MAIL_PID=$!
  fi
  for _ in $(seq 100); do port_open "$1" && port_open "$3" && return 0; sleep 0.2; done
  echo "servers did not start; see $5"; return 1
}
