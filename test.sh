#!/usr/bin/env bash
# 构建库和测试，在 Mono 下运行 xunit 测试；最后一行输出 "N passed, N failed"。
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
if ! dotnet build tests/BalancePubLib.Tests -c Release -nologo -v q; then
    echo "0 passed, 1 failed"
    exit 1
fi
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
mono "$runner" tests/BalancePubLib.Tests/bin/Release/net48/BalancePubLib.Tests.dll -parallel none -noshadow 2>&1 | tee "$out"
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$out" | tail -n 1)
rm -f "$out"
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
