#!/usr/bin/env bash
# Stand-in for the drive (a device, not rebuilt): builds the drive program (bin/DriveStandIn.exe,
# which answers from its own state) and the pty shim (bin/libptyshim.so) when they are missing or
# older than their sources. start.sh and with-shim.sh call it; it prints only what it builds.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/bin"

exe="$here/bin/DriveStandIn.exe"
if [ ! -f "$exe" ] || [ -n "$(find "$here/src" "$here/DriveStandIn.csproj" "$here/../../USB_VCP_V1/src" "$here/../../OptionEtherCAT/src" -newer "$exe" -print -quit)" ]; then
    echo "building the drive stand-in" >&2
    dotnet build "$here/DriveStandIn.csproj" -nologo -v quiet -clp:NoSummary >&2
fi

shim="$here/bin/libptyshim.so"
if [ ! -f "$shim" ] || [ "$here/ptyshim.c" -nt "$shim" ]; then
    gcc -shared -fPIC -O2 -Wall -o "$shim" "$here/ptyshim.c" -ldl
fi
