#!/bin/bash
# Builds the whole solution and runs every test assembly under Mono with xunit.console.
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Backend.sln -c Release -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
status=0
for dll in tests/*/bin/Release/net48/*.Tests.dll; do
    if command -v xvfb-run >/dev/null; then
        xvfb-run -a mono "$runner" "$dll" -noappdomain -xml "${dll%.dll}.xml" || status=1
    else
        mono "$runner" "$dll" -noappdomain -xml "${dll%.dll}.xml" || status=1
    fi
done
python3 - tests/*/bin/Release/net48/*.Tests.xml <<'PY'
import sys, xml.etree.ElementTree as ET
p = f = s = 0
for name in sys.argv[1:]:
    for a in ET.parse(name).getroot().iter('assembly'):
        p += int(a.get('passed')); f += int(a.get('failed')) + int(a.get('errors', 0)); s += int(a.get('skipped'))
print(f"{p} passed, {f} failed, {s} skipped")
PY
exit $status
