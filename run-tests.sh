#!/bin/bash
# Builds everything and runs all tests: the README's test command, called by .ci/run.
# Prints a closing line "N passed, N failed"; exits non-zero on a build error or a failed test.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all

dotnet build valdelin.sln -c Release -nologo -v q || { echo "0 passed, 1 failed (build error)"; exit 1; }
# Native stand-ins, built beside the assemblies that map them.
bash stubs/ChrApi/build.sh || { echo "0 passed, 1 failed (build error)"; exit 1; }

NUNIT=$(ls ~/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe)
TESTS=$(ls bin/Release/*.ut.dll)
# A client call to a dead server waits forever: the whole run has an outer time limit. (No
# per-test limit: NUnit would run each test on a thread of its own, and the Python bridge's
# interpreter lock is taken for the thread that started it.)
timeout -k 30 3600 xvfb-run -a mono "$NUNIT" $TESTS --noheader --agents=1 \
    --where "cat != RequiresIxlevikHardware && cat != NotRequiredForSubmit" \
    --result=bin/TestResult.xml
rc=$?
if [ -f bin/TestResult.xml ]; then
    passed=$(grep -m1 -o 'passed="[0-9]*"' bin/TestResult.xml | grep -o '[0-9]*')
    failed=$(grep -m1 -o 'failed="[0-9]*"' bin/TestResult.xml | grep -o '[0-9]*')
else
    passed=0; failed=1
fi
echo "${passed:-0} passed, ${failed:-1} failed"
[ "$rc" -eq 0 ] && [ "${failed:-1}" -eq 0 ] && [ "${passed:-0}" -gt 0 ]
