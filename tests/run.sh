#!/usr/bin/env bash
# Builds the whole suite, makes a fresh database, runs every test assembly under Mono/Xvfb
# from bin/ (the install folder) and prints the plain closing line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all LANG=en_US.UTF-8
dotnet build Suite.slnx -nologo -v:q 2>&1 | grep -E "error|Build succeeded" | sort -u
[ "${PIPESTATUS[0]}" -eq 0 ] || { echo "0 passed, 1 failed"; exit 1; }
bash db/setup.sh && bash stubs/Printer/setup.sh POS58 DAPUR BAR || { echo "0 passed, 1 failed"; exit 1; }
mkdir -p TestResults
passed=0; failed=0
for dll in bin/*.Tests.dll; do
  xml="TestResults/$(basename "$dll" .dll).xml"
  rm -f "$xml"
  (cd bin && timeout 900 xvfb-run -a mono xunit.console.exe "$(basename "$dll")" -noappdomain -parallel none -xml "../$xml")
  if [ -f "$xml" ]; then
    p=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' | head -1)
    f=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' | head -1)
    e=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*' | head -1)
    passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0} + ${e:-0}))
  else
    echo "$dll: no result"; failed=$((failed + 1))
  fi
done
pkill -f "$PWD/bin/MobileService.exe" 2>/dev/null  # a copy the program restarted itself
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
