#!/usr/bin/env bash
# Builds the test app, serves it on 127.0.0.1, runs it in headless Chromium and prints its console
# lines; fails unless the closing line shows 0 failed.
set -u
cd "$(dirname "$0")/.."
port=${TEST_PORT:-5199}
dotnet build tests/ThreeCS.Tests -nologo -v q || exit 1

dotnet run --no-build --project tests/ThreeCS.Tests --urls "http://127.0.0.1:$port" > /dev/null 2>&1 &
server=$!
profile=$(mktemp -d)
log=$(mktemp)
stop() { kill "$server" 2>/dev/null; wait "$server" 2>/dev/null; rm -rf "$profile"; }
trap stop EXIT

for _ in $(seq 60); do
  curl -sf "http://127.0.0.1:$port/" > /dev/null && break
  sleep 1
done

timeout 600 chromium --headless --no-sandbox --disable-gpu --enable-unsafe-swiftshader --disable-quic \
  --no-first-run --disable-background-networking --disable-component-update --disable-sync \
  --enable-logging=stderr --v=0 --user-data-dir="$profile" "http://127.0.0.1:$port/" 2> "$log"

# A console message is quoted on the log line that names CONSOLE, and may go on over more lines.
awk '/:INFO:CONSOLE/ { sub(/^[^"]*"/, ""); on = 1 }
     on { if (sub(/", source: .*$/, "")) on = 0; print }' "$log" | tee "$log.out"
rm -f "$log"
grep -Eq '^[0-9]+ passed, 0 failed$' "$log.out"
status=$?
rm -f "$log.out"
exit $status
