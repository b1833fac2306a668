#!/bin/bash
# Builds alroRex, serves a copy of its web root with the test sign-in module added, runs the
# tests against it over HTTP and prints "N passed, N failed" as the last line. Arguments, if
# any, name the tests to run (pytest's own), e.g. tests/test_coa.py; without them all run.
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
cd "$ROOT"
WORK="$(mktemp -d /tmp/alrorex-tests.XXXXXX)"

fail() { echo "$1"; echo "0 passed, 1 failed"; exit 1; }

dotnet build src/alroRex.csproj -nologo -v q || fail "build failed"

# The test run's own web root: src/ with the module compiled into its bin/ and registered.
cp -r src "$WORK/web"
rm -rf "$WORK/web/obj"
mcs -nologo -target:library -lib:"$WORK/web/bin" -r:System.Web.dll -r:alroRex.dll \
    -out:"$WORK/web/bin/alroRex.Tests.dll" tests/TestSignInModule.cs || fail "test module failed to build"
sed -i 's|<system.web>|<system.web>\n    <httpModules>\n      <add name="TestSignIn" type="alroRex.Tests.TestSignInModule, alroRex.Tests" />\n    </httpModules>|' \
    "$WORK/web/Web.config"

# Programs the tests run against the compiled library.
mkdir "$WORK/check" && cp src/bin/*.dll "$WORK/check/"
mcs -nologo -lib:"$WORK/check" -r:alroRex.dll -out:"$WORK/check/UtilitiesCheck.exe" tests/UtilitiesCheck.cs \
    || fail "UtilitiesCheck failed to build"
export UTILITIES_CHECK="$WORK/check/UtilitiesCheck.exe"
mcs -nologo -lib:"$WORK/check" -r:alroRex.dll -out:"$WORK/check/VoucherSetup.exe" tests/VoucherSetup.cs \
    || fail "VoucherSetup failed to build"
sed -n '1,/<\/connectionStrings>/p' src/Web.config > "$WORK/check/VoucherSetup.exe.config" && echo "</configuration>" >> "$WORK/check/VoucherSetup.exe.config"
export VOUCHER_SETUP="$WORK/check/VoucherSetup.exe"

bash start.sh "$WORK/web" || { bash start.sh stop; fail "start failed"; }

PY=python3
$PY -c "import pytest" 2>/dev/null || PY=/usr/bin/python3
$PY -m pytest -q -p no:cacheprovider "${@:-tests}" 2>&1 | tee "$WORK/pytest.log"
bash start.sh stop >/dev/null

summary="$(tail -n 1 "$WORK/pytest.log")"
passed="$(echo "$summary" | grep -o '[0-9]* passed' | grep -o '[0-9]*')"
failed="$(echo "$summary" | grep -o '[0-9]* failed' | grep -o '[0-9]*')"
errors="$(echo "$summary" | grep -o '[0-9]* error' | grep -o '[0-9]*')"
passed=${passed:-0}; failed=$(( ${failed:-0} + ${errors:-0} ))
[ "$passed" -gt 0 ] || failed=$(( failed == 0 ? 1 : failed ))
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
