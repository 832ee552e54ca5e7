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
passed=0; failed=0; fails=""
# each test class runs in a process of its own: the forms a class leaves to Mono's finalizer don't reach the next
for dll in bin/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  for class in $(cat tests/$name/*.cs | awk '/^ *namespace /{ns=$2; sub(/[;{].*/,"",ns)} /(public|internal) +(sealed +|partial +)*class /{for(i=1;i<=NF;i++) if($i=="class"){c=$(i+1); sub(/[:{<(].*/,"",c)}} /\[(Fact|Theory)/{print (ns ? ns "." : "") c}' | sort -u); do
    xml="TestResults/$class.xml"
    rm -f "$xml"
    (cd bin && timeout 600 xvfb-run -a mono xunit.console.exe "$name.dll" -noappdomain -parallel none -class "$class" -xml "../$xml")
    if [ -f "$xml" ]; then
      p=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' | head -1)
      f=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' | head -1)
      e=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*' | head -1)
      passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0} + ${e:-0}))
      fails="$fails$(grep -o '<test name="[^"]*"[^>]*result="Fail"' "$xml" | sed 's/<test name="\([^"]*\)".*/\1/')
"
    else
      echo "$class: no result"; failed=$((failed + 1)); fails="$fails$class: no result
"
    fi
  done
done
pkill -f "$PWD/bin/MobileService.exe" 2>/dev/null  # a copy the program restarted itself
printf "%s" "$fails" | grep . | sed "s/^/failed: /"  # the names, so the closing lines tell which
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
