#!/bin/bash
# Stands in for the user's printer: starts CUPS if its scheduler isn't running and makes cups-pdf's
# PDF printer (PDFs in ~/PDF) the default. Used by ./start.sh and .ci/run (the board's print tests
# need a printer). Idempotent; does nothing where CUPS isn't installed.
# lpstat -r exits 0 also when it says "scheduler is not running": its words tell.
cups_running() { [ "$(LC_ALL=C lpstat -r 2>/dev/null)" = "scheduler is running" ]; }
if command -v cupsd >/dev/null && ! cups_running; then
	cupsd || true
	for i in 1 2 3 4 5 6 7 8 9 10; do cups_running && break; sleep 1; done
fi
if command -v lpadmin >/dev/null && ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null && lpadmin -d PDF || true
fi
