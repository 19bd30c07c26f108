#!/bin/sh
# Builds the Linux stand-ins for the Windows/vendor DLLs that BalancePubLib P/Invokes:
#   libkernel32stub.so, libwininetstub.so, libevmetorcloudutilstub.so
# Usage: build.sh [output-dir]   (default: the out/ folder next to this script)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/out}
mkdir -p "$out"
for name in kernel32 wininet evmetorcloudutil
do
    gcc -shared -fPIC -O2 -Wall -std=c99 -pthread -o "$out/lib${name}stub.so" "$here/$name.c"
done
echo "built in $out"
