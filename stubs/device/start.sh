#!/usr/bin/env bash
# Stand-in for the drive (a device, not rebuilt). One command that plugs
# the simulated drive in: builds what is missing, makes a pty pair with socat, links the
# program's end as COM<n> in the working folder, registers the port in Mono's registry as Windows
# does for an STM32 VCP (HKLM\SYSTEM\CurrentControlSet\Enum\USB\VID_0483&PID_5740\<serial>\
# Device Parameters, PortName = COM<n>) and serves the other end with bin/DriveStandIn.exe, which
# answers from its own state. Killing it (or Ctrl+C) unplugs the drive: the link and the registry
# entry it made are removed.
#
#   stubs/device/start.sh [ECAT|NONE] [workdir] [-- program args...]
#
# ECAT starts an EtherCAT drive, NONE (default) a drive with no network. workdir (default: the
# current folder) is the program's working folder. Mono's registry is MONO_REGISTRY_PATH when set,
# else /etc/mono/registry; the program must see the same one. With "-- program args...", the
# program is run in workdir with the pty shim preloaded and the drive is unplugged when it exits.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)

network=NONE
workdir=$PWD
if [ $# -gt 0 ] && [ "$1" != "--" ]; then network=$1; shift; fi
if [ $# -gt 0 ] && [ "$1" != "--" ]; then workdir=$1; shift; fi
if [ $# -gt 0 ] && [ "$1" = "--" ]; then shift; fi
case $network in
    ECAT|NONE) ;;
    *) echo "usage: $0 [ECAT|NONE] [workdir] [-- program args...]" >&2; exit 2 ;;
esac

"$here/build.sh"
mkdir -p "$workdir"
workdir=$(cd "$workdir" && pwd)

# The first COM<n> not yet linked in the working folder.
n=3
while [ -e "$workdir/COM$n" ] || [ -L "$workdir/COM$n" ]; do n=$((n + 1)); done
port=COM$n

run=$(mktemp -d "${TMPDIR:-/tmp}/drive-standin.XXXXXX")
registry=${MONO_REGISTRY_PATH:-/etc/mono/registry}
# Mono keeps registry keys as lower-case folders, each with its values in values.xml.
vidpid="$registry/LocalMachine/system/currentcontrolset/enum/usb/vid_0483&pid_5740"
key="$vidpid/standin$$"
socat_pid=
drive_pid=
program_pid=

unplug() {
    trap - EXIT INT TERM HUP
    [ -n "$program_pid" ] && kill "$program_pid" 2>/dev/null || true
    [ -n "$drive_pid" ] && kill "$drive_pid" 2>/dev/null || true
    [ -n "$socat_pid" ] && kill "$socat_pid" 2>/dev/null || true
    wait 2>/dev/null || true
    rm -f "$workdir/$port"
    rm -rf "$key" "$run"
    rmdir "$vidpid" 2>/dev/null || true
}
trap unplug EXIT
trap 'exit 143' TERM
trap 'exit 130' INT
trap 'exit 129' HUP

# Children die with this script even when it is killed hard.
orphan_guard=()
if command -v setpriv >/dev/null; then orphan_guard=(setpriv --pdeathsig TERM); fi

"${orphan_guard[@]}" socat pty,raw,echo=0,link="$workdir/$port" pty,raw,echo=0,link="$run/drive" &
socat_pid=$!
for _ in $(seq 100); do
    [ -e "$workdir/$port" ] && [ -e "$run/drive" ] && break
    sleep 0.05
done
[ -e "$workdir/$port" ] || { echo "socat made no pty" >&2; exit 1; }

mkdir -p "$key/device parameters"
printf '<values>\n<value name="PortName"\ntype="string">%s</value>\n</values>\n' "$port" > "$key/device parameters/values.xml"
echo "$port: $workdir/$port (registry: $key)"

"${orphan_guard[@]}" mono "$here/bin/DriveStandIn.exe" "$run/drive" "$network" &
drive_pid=$!

if [ $# -gt 0 ]; then
    (cd "$workdir" && LD_PRELOAD="$here/bin/libptyshim.so${LD_PRELOAD:+:$LD_PRELOAD}" exec "$@") &
    program_pid=$!
    wait "$program_pid"
else
    wait "$drive_pid"
fi
