#!/bin/sh
# Builds libwin32stub.so (the stand-in for USER32/KERNEL32/MSVCR100) next to this script.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -Wall -o libwin32stub.so.$$ win32stub.c -lpthread
mv -f libwin32stub.so.$$ libwin32stub.so
