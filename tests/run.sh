#!/bin/bash
# Builds the program and its tests, starts the stand-in servers, and runs the tests under Mono
# and Xvfb; prints "N passed, N failed" at the end.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
"$root/stubs/start.sh"
dotnet build "$root/tests/Child_page.Tests/Child_page.Tests.csproj" -o "$root/tests/out" -nologo -v q
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd "$root/tests/out"
status=0
MONO_IOMAP=all xvfb-run -a mono "$runner" Child_page.Tests.dll -noappdomain -parallel none -xml results.xml "$@" || status=$?
sed -n 's/.*<assembly [^>]* passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 passed, \2 failed/p' results.xml
exit $status
