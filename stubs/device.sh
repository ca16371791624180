#!/usr/bin/env bash
# Starts or stops the flow-meter device stand-in (stubs/FlowMeterDevice) on a pseudo serial port.
#   stubs/device.sh start DIR [--type2] [--no-stream]   socat makes a pty pair; the program's end is
#                                                       linked as DIR/COM3, the stand-in serves the other
#   stubs/device.sh stop DIR
# The program, started in DIR, then opens "COM3" (Mono resolves a bare port name against the
# working directory); it needs stubs/ptyioctl preloaded to open a pseudo-terminal.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
cmd=${1:?start or stop}; dir=$(cd "${2:?working directory}" && pwd); shift 2
pids="$dir/.flowmeter.pids"

case "$cmd" in
start)
  exe="$here/FlowMeterDevice/bin/Debug/net48/FlowMeterDevice.exe"
  [ -f "$exe" ] || dotnet build "$here/FlowMeterDevice" -v q -nologo >/dev/null
  rm -f "$dir/COM3" "$dir/.flowmeter-pty"
  socat pty,raw,echo=0,link="$dir/COM3" pty,raw,echo=0,link="$dir/.flowmeter-pty" >/dev/null 2>&1 &
  echo $! > "$pids"
  for _ in $(seq 50); do [ -e "$dir/COM3" ] && [ -e "$dir/.flowmeter-pty" ] && break; sleep 0.1; done
  mono "$exe" "$dir/.flowmeter-pty" "$dir/COM3" "$@" > "$dir/.flowmeter.log" 2>&1 &
  echo $! >> "$pids"
  for _ in $(seq 100); do grep -q ready "$dir/.flowmeter.log" 2>/dev/null && break; sleep 0.1; done
  ;;
stop)
  [ -f "$pids" ] && kill $(cat "$pids") 2>/dev/null || true
  rm -f "$pids" "$dir/COM3" "$dir/.flowmeter-pty"
  ;;
*)
  echo "usage: $0 start|stop DIR [--type2] [--no-stream]" >&2; exit 2 ;;
esac
