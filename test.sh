#!/usr/bin/env bash
# 构建库、替代件和测试，启动 RabbitMQ、云端与条码秤替代件，在 Mono 下运行 xunit 测试；
# 最后一行输出 "N passed, N failed"。
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
fail() { echo "0 passed, 1 failed"; exit 1; }
bash start-rabbitmq.sh || fail
for project in tests/BalancePubLib.Tests stubs/CloudStandIn stubs/ScaleStandIn; do
    dotnet build "$project" -c Release -nologo -v q || fail
done
work=$(mktemp -d)
mono stubs/CloudStandIn/bin/Release/net48/CloudStandIn.exe --port 18080 > "$work/cloud.log" 2>&1 &
cloud=$!
mono stubs/ScaleStandIn/bin/Release/net48/ScaleStandIn.exe --port 18090 --log "$work/scale-received.txt" > "$work/scale.log" 2>&1 &
scale=$!
trap 'kill $cloud $scale 2>/dev/null; rm -rf "$work"' EXIT
for i in $(seq 1 30); do
    grep -q listening "$work/cloud.log" && grep -q listening "$work/scale.log" && break
    sleep 0.5
done
export SCALE_STANDIN_LOG="$work/scale-received.txt"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono "$runner" tests/BalancePubLib.Tests/bin/Release/net48/BalancePubLib.Tests.dll -parallel none -noshadow 2>&1 | tee "$work/out.txt"
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$work/out.txt" | tail -n 1)
[ -n "$summary" ] || fail
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
