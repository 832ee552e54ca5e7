#!/bin/bash
# Installs and starts the Firebird 3 server, sets SYSDBA's password to masterkey (what the code
# connects with) and creates a fresh bin/Ellevel.axt from db/*.sql in name order.
# Run again to recreate the database. Usage: bash db/setup.sh
set -e
export LC_ALL=C
DB_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(dirname "$DB_DIR")"
BIN="$ROOT/bin"
DB="$BIN/Ellevel.axt"
PW=masterkey

# 1. install and start the server
if ! command -v isql-fb >/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get install -y firebird3.0-server || { apt-get update && apt-get install -y firebird3.0-server; }
fi
service firebird3.0 status >/dev/null 2>&1 || service firebird3.0 start
for i in $(seq 1 20); do
  gsec -user SYSDBA -password "$PW" -display SYSDBA >/dev/null 2>&1 && break
  # 2. SYSDBA password: Debian sets a random one and keeps it in SYSDBA.password
  OLD=$(sed -n 's/^ISC_PASSWORD="\{0,1\}\([^"]*\)"\{0,1\}$/\1/p' /etc/firebird/3.0/SYSDBA.password 2>/dev/null)
  if [ -n "$OLD" ] && gsec -user SYSDBA -password "$OLD" -modify SYSDBA -pw "$PW" 2>/dev/null; then
    sed -i "s/^ISC_PASSWORD=.*/ISC_PASSWORD=\"$PW\"/" /etc/firebird/3.0/SYSDBA.password
    break
  fi
  sleep 1
done
gsec -user SYSDBA -password "$PW" -display SYSDBA >/dev/null

# 3. the server (user firebird) must reach and write bin/
mkdir -p "$BIN"
d="$BIN"; while [ "$d" != "/" ]; do chmod o+x "$d" 2>/dev/null || true; d="$(dirname "$d")"; done
chgrp firebird "$BIN" 2>/dev/null && chmod g+rwxs "$BIN" || chmod o+rwx "$BIN"

# 4. fresh database from db/*.sql (a running program's attachments to the old one are closed first)
[ -f "$DB" ] && gfix -user SYSDBA -password "$PW" -shut full -force 0 "localhost:$DB" 2>/dev/null || true
rm -f "$DB"
echo "CREATE DATABASE 'localhost:$DB' PAGE_SIZE 8192 DEFAULT CHARACTER SET UTF8;" \
  | isql-fb -q -user SYSDBA -password "$PW"
for f in "$DB_DIR"/*.sql; do
  isql-fb -q -bail -ch UTF8 -user SYSDBA -password "$PW" "localhost:$DB" -i "$f" \
    || { echo "db/setup.sh: error in $f" >&2; exit 1; }
done
chmod 660 "$DB"

# 5. the code opens StartupPath + "\Ellevel.axt": on the server that is a file named
#    'bin\Ellevel.axt' beside bin/. Point that name at the same file.
ln -sfn "bin/Ellevel.axt" "$ROOT/bin\\Ellevel.axt"
# BackupRestoreDB falls back to running "gbak.exe" (current dir, then PATH)
ln -sfn /usr/bin/gbak "$BIN/gbak.exe"
echo "db/setup.sh: $DB ready"
