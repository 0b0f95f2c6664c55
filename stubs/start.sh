#!/bin/bash
# Starts SleepScan under Mono on a scratch copy of the sample card (stubs/sdcard).
# The card folder reaches the program through its setting SdCardPath: this script edits
# SleepScan.exe.config in the output folder IN PLACE (the <value> of that setting) before starting.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=$here/../SleepScan/bin/Debug/net48
exe=$out/SleepScan.exe
config=$exe.config
[ -f "$exe" ] && [ -f "$config" ] || { echo "not built: $exe(.config)" >&2; exit 1; }

card=$(mktemp -d)
cp -r "$here/sdcard/." "$card/"
# Join the lines of the SdCardPath <setting> element, then replace its <value>...</value> or <value />.
sed -E -i '/<setting name="SdCardPath"/{ :a; /<\/setting>/!{ N; ba; }; s#<value>[^<]*</value>|<value */>#<value>'"$card"'/</value>#; }' "$config"
grep -q "<value>$card/</value>" "$config" || { echo "no SdCardPath setting in $config" >&2; exit 1; }
echo "card: $card/"

cd "$out"
export MONO_IOMAP=all
# Japanese first: fontconfig then gives the program's font names IPAGothic (fonts-ipafont-gothic),
# whose metrics fit the forms' layout.
export FC_LANG=ja
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono "$exe"
else
    exec mono "$exe"
fi
