#!/usr/bin/env bash
# Builds the program and the tests, runs the tests with the xunit console runner under mono
# (inside xvfb-run when there is no display) and ends with the line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build tests/TelvoTor.Tests/TelvoTor.Tests.csproj -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p .build
rm -f .build/results.xml
# The program keeps its data under HOME (GGStdData/), so the tests get a new, empty HOME.
home=$(mktemp -d)
trap 'rm -rf "$home"' EXIT
run=(env HOME="$home" mono --debug "$runner" tests/TelvoTor.Tests/bin/Debug/net48/TelvoTor.Tests.dll -nologo -noshadow -xml .build/results.xml "$@")
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}"); fi
# A test that waits on a window nobody answers must not hold the run forever.
timeout 1500 "${run[@]}" || true
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    root = ET.parse('.build/results.xml').getroot()
except Exception:
    print('0 passed, 0 failed'); sys.exit(1)
passed = sum(int(a.get('passed', 0)) for a in root.iter('assembly'))
failed = sum(int(a.get('failed', 0)) + int(a.get('errors', 0)) for a in root.iter('assembly'))
print(f'{passed} passed, {failed} failed')
sys.exit(1 if failed or not passed else 0)
PY
