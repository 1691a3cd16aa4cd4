#!/usr/bin/env bash
# Stand-in for the USB driver's modem lines: runs a command with the pty shim preloaded, so that
# Mono's SerialPort can open the pty that start.sh links as COM<n> (see ptyshim.c). Builds the
# drive stand-in and the shim first if needed. Example: stubs/device/with-shim.sh dotnet test USBTools.sln
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
"$here/build.sh"
export LD_PRELOAD="$here/bin/libptyshim.so${LD_PRELOAD:+:$LD_PRELOAD}"
exec "$@"
