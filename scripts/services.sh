#!/usr/bin/env bash
# Starts what DorbeRio talks to on this machine, each only if it is not running yet:
# the SQL Server stand-in on 127.0.0.1,$DORBERIO_SQL_PORT (default 14330; data in $DORBERIO_DATA,
# default ~/.dorberio/sql),
# the receipt printer XP-80C (CUPS with cups-pdf, PDFs in ~/PDF) and the display :99 (Xvfb).
# sql_pid is the stand-in's process when this script started it.
top=$(cd "$(dirname "$0")/.." && pwd)
data=${DORBERIO_DATA:-$HOME/.dorberio/sql}
port=${DORBERIO_SQL_PORT:-14330}
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  dotnet build -v q -nologo "$top/stubs/SqlServer/SqlServer.csproj" >/dev/null || exit 1
  nohup dotnet "$top/stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll" $port "$data" sa 'DorbeRio#2026' >/tmp/dorberio-sql-$port.log 2>&1 &
  sql_pid=$!
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
fi
# Each print gets its own PDF, named with its job number (cups-pdf reads this at each job).
grep -q '^Label 1' /etc/cups/cups-pdf.conf || sed -i 's/^#*Label .*/Label 1/' /etc/cups/cups-pdf.conf
lpstat -r 2>/dev/null | grep -q "is running" || /usr/sbin/cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
lpstat -p XP-80C >/dev/null 2>&1 || lpadmin -p XP-80C -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
if [ -z "$DISPLAY" ]; then
  # A socket left by an Xvfb that has ended goes first.
  if [ ! -S /tmp/.X11-unix/X99 ] || ! pgrep -x Xvfb >/dev/null; then
    rm -f /tmp/.X11-unix/X99
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  fi
  for i in $(seq 50); do [ -S /tmp/.X11-unix/X99 ] && break; sleep 0.2; done
  export DISPLAY=:99
fi
