#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and a virtual X display.
# Prints "N passed, N failed" as its last line and exits non-zero when a test fails.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build WELRONOR.slnx -nologo -v q || exit 1
out=tests/WELRONOR.Tests/bin/Debug/net48
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/*.{exe,dll} 2>/dev/null)
# The runner sits beside the tests, so Application.StartupPath is the folder holding the data files.
cp $runner "$out/"
# the modem-lines stand-in lets the serial port open on the virtual line
gcc -shared -fPIC -o "$out/modemlines.so" stubs/drive/modemlines.c -ldl || exit 1
gcc -shared -fPIC -o "$out/libuser32.so" stubs/user32/user32.c -lX11 || exit 1
cd "$out"
export MONO_IOMAP=all LD_PRELOAD=$PWD/modemlines.so
rm -f results*.xml
run() { xvfb-run -a -s "-screen 0 1280x1024x24" timeout 300 mono xunit.console.exe WELRONOR.Tests.dll -parallel none -noshadow "$@"; }
run -notrait "Run=Alone" -xml results.xml
# tests marked Run=Alone get a process each
for m in $(grep -h -A1 'Trait("Run", "Alone")' ../../../*.cs | grep -o 'public void [A-Za-z]*' | cut -d' ' -f3); do
  run -method "*.$m" -xml "results-$m.xml"
  # a process that died (Mono's X11 driver can lose its display connection when the program shows
  # message boxes from worker threads) left no results: that test gets one more run
  [ -f "results-$m.xml" ] || run -method "*.$m" -xml "results-$m.xml"
  [ -f "results-$m.xml" ] || echo "<timeout/>" > "results-$m.xml"
done
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
import glob
total = failed = skipped = 0
for f in sorted(glob.glob("results*.xml")):
    try:
        a = ET.parse(f).getroot().find("assembly")
        total += int(a.get("total")); failed += int(a.get("failed")) + int(a.get("errors", "0")); skipped += int(a.get("skipped"))
    except Exception as e:
        print(f, "unreadable:", e); total += 1; failed += 1
print(f"{total - failed - skipped} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
sys.exit(1 if failed or total == 0 else 0)
PY
