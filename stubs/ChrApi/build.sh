#!/bin/bash
# Builds the ChrApi stand-in as libChrApi.so into the given folder (default: bin/Release at the
# root), where TestScheduler.exe.config maps ChrApi.dll to it.
set -e
cd "$(dirname "$0")"
OUT=${1:-../../bin/Release}
mkdir -p "$OUT"
gcc -shared -fPIC -O2 -Wall -o "$OUT/libChrApi.so" chrapi.c -lpthread
