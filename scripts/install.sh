#!/usr/bin/env bash
# Installs from Debian what a new machine lacks to build, run and test DorbeRio.
set -e
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v Xvfb >/dev/null || need="$need xvfb"
command -v cupsd >/dev/null || [ -x /usr/sbin/cupsd ] || need="$need cups"
[ -d /usr/share/ppd/cups-pdf ] || [ -f /usr/lib/cups/backend/cups-pdf ] || need="$need printer-driver-cups-pdf"
command -v pdftotext >/dev/null || need="$need poppler-utils"
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
