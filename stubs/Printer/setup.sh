#!/usr/bin/env bash
# Stand-in for the receipt printer (a device): a raw queue of Debian's CUPS whose backend writes each
# print job to a file, so a try or a test reads the receipt there.
# Usage: bash stubs/Printer/setup.sh [QUEUE...]   (default queue POS58)
# Each job is appended to /var/spool/receipts/<QUEUE>.
set -eu
command -v cupsd >/dev/null || apt-get install -y -q cups cups-bsd >/dev/null
cat > /usr/lib/cups/backend/receipt <<'SH'
#!/bin/sh
# CUPS backend: appends the job's bytes to the file named by DEVICE_URI (receipt:/path).
[ $# -eq 0 ] && { echo 'direct receipt "Unknown" "Receipt file"'; exit 0; }
out="${DEVICE_URI#receipt:}"
if [ -n "${6:-}" ]; then cat "$6" >> "$out"; else cat >> "$out"; fi
SH
chmod 755 /usr/lib/cups/backend/receipt
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
  (service cups start || cupsd) >/dev/null 2>&1 || true
  for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
fi
mkdir -p /var/spool/receipts && chmod 777 /var/spool/receipts
for q in "${@:-POS58}"; do
  : > "/var/spool/receipts/$q" && chmod 666 "/var/spool/receipts/$q"
  lpadmin -p "$q" -E -v "receipt:/var/spool/receipts/$q" -m raw 2>/dev/null
done
