#!/usr/bin/env bash
# Stand-in for the office printer: a PDF printer "SIC_PDF" from Debian's CUPS (cups,
# printer-driver-cups-pdf), made the default printer, so Imprimir (System.Drawing.Printing under
# Mono, through libcups) produces a PDF instead of paper.
# Every printed job lands as a PDF in $SIC_PDF_DIR (default /tmp/sic-pdf), set as Out and
# AnonDirName in /etc/cups/cups-pdf.conf. Idempotent: starts cupsd when it is not running and
# adds the printer only once. Needs root (it edits /etc/cups and starts cupsd); without root or
# without cups it only warns, so the rest of the program still runs.
set -uo pipefail
PDF_DIR="${SIC_PDF_DIR:-/tmp/sic-pdf}"
PRINTER=SIC_PDF
PPD=/usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd

if [ "$(id -u)" != 0 ] || ! command -v cupsd >/dev/null || [ ! -f "$PPD" ]; then
  echo "printer: needs root, cups and printer-driver-cups-pdf; no PDF printer set up" >&2
  exit 0
fi

mkdir -p "$PDF_DIR" && chmod 1777 "$PDF_DIR"
conf=/etc/cups/cups-pdf.conf
changed=0
for clave in Out AnonDirName; do
  if ! grep -qx "$clave $PDF_DIR" "$conf"; then
    sed -i "/^#\?$clave[[:space:]]/d" "$conf"
    echo "$clave $PDF_DIR" >> "$conf"
    changed=1
  fi
done

mkdir -p /run/cups
if ! pgrep -x cupsd >/dev/null; then
  cupsd
elif [ "$changed" = 1 ]; then
  kill -HUP "$(pgrep -x cupsd | head -1)"
fi
for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done

if ! lpstat -p "$PRINTER" >/dev/null 2>&1; then
  lpadmin -p "$PRINTER" -E -v cups-pdf:/ -P "$PPD" -D "Impresora PDF (SIC)"
fi
cupsenable "$PRINTER"; cupsaccept "$PRINTER"
lpadmin -d "$PRINTER"
echo "printer: default printer $PRINTER, PDFs in $PDF_DIR"
