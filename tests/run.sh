#!/bin/bash
# Builds the tests and runs them with the xunit console runner under mono, on an Xvfb display
# when there is none. Prints "N passed, N failed" last; exits non-zero when a test fails.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q
if [ -z "$DISPLAY" ]; then
	NUM=$((100 + $$ % 800))
	Xvfb :$NUM -screen 0 1280x1024x24 >/dev/null 2>&1 &
	XVFB=$!
	trap 'kill $XVFB' EXIT
	export DISPLAY=:$NUM
	sleep 1
fi
PKGS=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
mono "$PKGS/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none | tee /tmp/xunit.$$.out
RC=${PIPESTATUS[0]}
set -e
SUMMARY=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/xunit.$$.out | tail -1)
rm -f /tmp/xunit.$$.out
read TOTAL ERRORS FAILED SKIPPED <<< "$(echo "$SUMMARY" | grep -o '[0-9]*' | tr '\n' ' ')"
echo "$((TOTAL - ERRORS - FAILED - SKIPPED)) passed, $((FAILED + ERRORS)) failed, $SKIPPED skipped"
[ "$RC" -eq 0 ] && [ -n "$SUMMARY" ]
