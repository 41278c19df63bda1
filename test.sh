#!/bin/sh
# Builds Program.exe and runs it under Mono as a user would, with stubs/ first on PATH.
cd "$(dirname "$0")" && dotnet build -nologo -v q || exit 1
export PATH=$PWD/stubs:$PATH b=$PWD/bin/Debug/net48 r=$PWD/bin/Debug/Miri-Recovery
p=0 f=0
ok() { if [ "$2" = "$3" ]; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1: got '$2'"; fi; }

rm -rf $r; touch $b/Start-Miri.vbs
ok "local launcher" "$(mono $b/Program.exe)" "wscript: $b/Start-Miri.vbs in $b"
mkdir -p $r; touch $r/Recovery-Start-Miri.vbs
ok "recovery launcher first" "$(mono $b/Program.exe)" "wscript: $r/Recovery-Start-Miri.vbs in $b"
rm -rf $r $b/Start-Miri.vbs
ok "error box" "$(xvfb-run -a sh -c 'mono $b/Program.exe & for i in $(seq 100); do
  xwininfo -root -tree | grep -A4 "\"미리에이전트\"" | grep -q "\"OK\"" && echo shown && break; sleep .2; done; kill $!')" shown
echo "$p passed, $f failed"
[ $f = 0 ]
