#!/usr/bin/env bash
# Builds the program if needed, plugs in the drive stand-in (ECAT: an EtherCAT drive, NONE: a drive
# with no network) and starts the program beside it. Usage: ./run.sh [ECAT|NONE]
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/USBTools.sln" -nologo -v quiet -clp:ErrorsOnly
cd "$here/USBTools/bin/Debug/net48"
exec "$here/stubs/device/start.sh" "${1:-ECAT}" . -- mono USBTools.exe
