#!/usr/bin/env bash
# Brings a printer up on this machine: Debian's CUPS with its PDF printer (cups-pdf), named PDF and made the default;
# it stands in for the users' printers (a device). Each job is written as a PDF under the user's ~/PDF (the Out of
# /etc/cups/cups-pdf.conf). Does nothing when it is up. Used by .ci/run and by the README's commands. Runs as root;
# needs cups and printer-driver-cups-pdf, no systemd.
set -e
if ! lpstat -r | grep -q "scheduler is running"; then
  service cups start >/dev/null 2>&1 || cupsd
  for i in $(seq 30); do lpstat -r | grep -q "scheduler is running" && break; sleep 1; done
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
