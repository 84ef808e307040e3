#!/bin/sh
# Builds every part and the native stand-ins and runs all tests: starts Xvfb when there is no
# display and the guard database stand-in, and stops what it started, keeping the tests' exit code.
cd "$(dirname "$0")"
dotnet build AlarmSuite.slnx || exit 1
cc -shared -fPIC -o stubs/libkernel32.so stubs/kernel32.c || exit 1
cc -shared -fPIC -o stubs/libserial.so stubs/serial.c -ldl || exit 1
cc -o stubs/gsm-modem stubs/gsm-modem.c || exit 1
stubs/GuardSQL.bat || exit 1
started=""
if [ -z "$DISPLAY" ]; then
  # -noreset: by default Xvfb resets when its last client leaves and refuses whoever connects then.
  Xvfb :99 -noreset -screen 0 1280x1024x24 >/dev/null 2>&1 &
  started="$started $!"
  until [ -e /tmp/.X11-unix/X99 ] || ! kill -0 $! 2>/dev/null; do sleep 0.1; done
  export DISPLAY=:99
fi
LD_PRELOAD="$PWD/stubs/libkernel32.so $PWD/stubs/libserial.so" dotnet test AlarmSuite.slnx --no-build
rc=$?
stubs/GuardSQLremove.bat
[ -n "$started" ] && kill $started 2>/dev/null
exit $rc
