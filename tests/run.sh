#!/bin/bash
# Runs the built program as a user would and checks what each command prints and its exit code.
cd "$(dirname "$0")/.."
passed=0 failed=0
expect() { # expected output, expected exit code, then the program's arguments
    output=$(dotnet src/AcrobatUtil/bin/Debug/net10.0/AcrobatUtil.dll "${@:3}")
    code=$?
    if [ "$output" == "$1" ] && [ $code == $2 ]; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL: ${*:3}: printed '$output', exit $code"
    fi
}
expect "" 0 check
expect "tests/three-pages.pdf, page 2" 0 open tests/three-pages.pdf "" 2
expect "Printed tests/three-pages.pdf, pages 1,3" 0 print tests/three-pages.pdf "" 1,3
expect "" 1 open tests/missing.pdf "" 1
echo "$passed passed, $failed failed"
[ $failed == 0 ]
