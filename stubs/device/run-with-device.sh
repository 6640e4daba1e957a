#!/bin/bash
# Stand-in for the alarm communicator on a serial line: runs a command against the device stand-in.
# Usage: stubs/device/run-with-device.sh COMMAND [ARGS...]   (DEVICE_CODE sets the installer code)
set -e
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
code="${DEVICE_CODE:-1234}"
work="$(mktemp -d /tmp/pelmenix-device.XXXXXX)"

mkdir -p "$here/obj"
gcc -shared -fPIC -o "$here/obj/ptyshim.so" "$here/ptyshim.c" -ldl
dotnet build "$here/DeviceStandIn.csproj" -nologo -v q >"$work/build.log" || { cat "$work/build.log"; exit 1; }

socat pty,raw,echo=0,link="$work/device" pty,raw,echo=0,link="$work/app" &
socat_pid=$!
for i in $(seq 50); do [ -e "$work/device" ] && [ -e "$work/app" ] && break; sleep 0.1; done
mono "$here/bin/Debug/net48/DeviceStandIn.exe" "$work/device" "$root/PELMENIX/src/device.def" "$code" >"$work/device.log" 2>&1 &
standin_pid=$!
for i in $(seq 100); do grep -qs "device ready" "$work/device.log" && break; sleep 0.1; done

export DEVICE_PORT="$work/app"
export DEVICE_LOG="$work/device.log"
echo "Device stand-in on DEVICE_PORT=$DEVICE_PORT (installer code $code), log DEVICE_LOG=$DEVICE_LOG" >&2
set +e
LD_PRELOAD="$here/obj/ptyshim.so${LD_PRELOAD:+:$LD_PRELOAD}" "$@"
rc=$?
kill "$standin_pid" "$socat_pid" 2>/dev/null
wait "$standin_pid" "$socat_pid" 2>/dev/null
exit $rc
