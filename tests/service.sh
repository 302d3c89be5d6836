#!/bin/sh
# Starts the built service under mono-service with the stand-ins in place, then stops it.
dir='/C:/Program Files/Dieter\'
mkdir -p '/Program Files/Dieter' "$dir" && cp stubs/DieterDaemon.exe '/Program Files/Dieter/'
lock=$(mktemp -u) pass=0 fail=0
poll() { for i in 1 2 3 4 5 6 7 8 9 10; do eval "$1" 2>/dev/null && return; sleep 0.5; done; false; }
check() { if poll "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
PATH=$PWD/stubs:$PATH mono-service -d:/ -l:"$lock" "$PWD/src/DieterService/bin/Debug/net48/DieterService.exe"
check 'start: daemon runs in its install folder' \
    'm=$(cat "$lock") && d=$(pgrep -P "$m") && [ "$(readlink /proc/$d/cwd)" = "$dir" ]'
kill "$m"
check 'stop: daemon is ended' '! grep -qs . "/proc/$d/cmdline"'  # gone, or a zombie
kill $d $m 2>/dev/null
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
