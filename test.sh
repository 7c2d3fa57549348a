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
cd "$out"
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe WELRONOR.Tests.dll -parallel none -noshadow -xml results.xml "$@"
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse("results.xml").getroot().find("assembly")
    total, failed = int(a.get("total")), int(a.get("failed")) + int(a.get("errors", "0"))
except Exception as e:
    print("no test results:", e); print("0 passed, 1 failed"); sys.exit(1)
skipped = int(a.get("skipped"))
print(f"{total - failed - skipped} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
sys.exit(1 if failed or total == 0 else 0)
PY
