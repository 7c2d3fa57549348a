#!/usr/bin/env bash
# Starts the program with a stand-in drive (servo EA180 or inverter EM730) on a virtual serial line
# named /dev/ttyUSB0. The terminal becomes the drive's panel: "set 0x2108 12", "get 0x2108".
# Needs root (for the /dev link), python3, gcc, mono; under no X display it uses xvfb-run.
set -u
family=${1:-servo}
cd "$(dirname "$0")"
dotnet build WELRONOR.slnx -v q -nologo >/dev/null || exit 1
out=$PWD/001_WELRONOR/bin/Debug/net48
gcc -shared -fPIC -o "$out/modemlines.so" stubs/drive/modemlines.c -ldl || exit 1
gcc -shared -fPIC -o "$out/libuser32.so" stubs/user32/user32.c -lX11 || exit 1
if [ "$family" = servo ]; then book=servo/EA180/EA180_V105.xlsx; else book=general_Inveter/EM730/EM730_V730.xlsx; fi
x=""; [ -z "${DISPLAY:-}" ] && x="xvfb-run -a"
(cd "$out" && MONO_IOMAP=all LD_PRELOAD="$out/modemlines.so" $x mono WELRONOR.exe; kill $$ 2>/dev/null) &
exec python3 stubs/drive/drive.py "$family" "$out/projects/Configration/chinese/$book" --link /dev/ttyUSB0
