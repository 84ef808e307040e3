#!/bin/sh
# Starts SMSGuard with the stand-ins for its serial lines and devices: socat pty pairs for the
# cables (the program's ends linked as /dev/ttyS10 for com1 and /dev/ttyS11 for com2, so the
# Settings tab lists them, and as COM1 and COM2 in $DIR, where SMSGuard runs, the names the
# shipped settings give: Mono opens a port name as a path), the GSM modem stand-in on com1's far
# end, handed each line appended to $DIR/sms.txt as an incoming SMS, the Sur-Gard receiver on
# com2's far end (what arrives is appended to $DIR/surgard.txt), and SMSGuard.exe under
# SerialLauncher with libserial.so preloaded. Run as root (the links are made in /dev) after
# `sh test.sh` has built everything.
DIR=${DIR:-/tmp/smsguard}
ROOT=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$DIR" && touch "$DIR/sms.txt"
ln -sf /dev/ttyS10 "$DIR/COM1" && ln -sf /dev/ttyS11 "$DIR/COM2"
socat pty,raw,echo=0,link=/dev/ttyS10 pty,raw,echo=0,link="$DIR/gsm" & pids=$!
socat pty,raw,echo=0,link=/dev/ttyS11 pty,raw,echo=0,link="$DIR/surgard" & pids="$pids $!"
sleep 1
cat "$DIR/surgard" >> "$DIR/surgard.txt" & pids="$pids $!"
tail -n 0 -f "$DIR/sms.txt" | "$ROOT/stubs/gsm-modem" "$DIR/gsm" & pids="$pids $!"
cd "$DIR"
LD_PRELOAD="$ROOT/stubs/libserial.so" mono "$ROOT/stubs/SerialLauncher/bin/Debug/net48/SerialLauncher.exe" \
  "$ROOT/011_SMSGuard/bin/Debug/net48/SMSGuard.exe"
kill $pids
