#!/bin/bash
# Builds all that is in the build, then runs the tests under Mono and Xvfb.
# Extra arguments go to xunit.console (e.g. -class Intellispec.Tests.ReadVersionTests);
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# The tests set the station's variables they need themselves: none comes from the caller's shell.
unset ${!SELMERIX_*} CORAPI_CAMERAS BSAPI_FINGER_FILE
dotnet build build/All.proj -nologo -v:q -clp:ErrorsOnly $BUILD_ARGS
log=$(mktemp /tmp/xunit-XXXXXX.log)
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
set +e
# The programs read their texts from IntellispecResources.exe in the working folder: run there.
(cd out/bin && timeout 2400 xvfb-run -a mono "$runner" ../tests/Intellispec.Tests.dll -parallel none -noshadow "$@") > >(tee $log) &
runner_pid=$!
# A lane run inside the test process (an application domain) may leave foreground threads that keep the runner from
# exiting after its summary: once the summary is out, the runner gets 60 s to end, then it is stopped.
while kill -0 $runner_pid 2>/dev/null && ! grep -qE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" $log 2>/dev/null; do sleep 5; done
for i in $(seq 12); do kill -0 $runner_pid 2>/dev/null || break; sleep 5; done
killed=0
# (its own mono processes only, found under it: other runs of the tests may share the machine)
mono_under() { for c in $(pgrep -P $1); do [ "$(cat /proc/$c/comm 2>/dev/null)" = mono ] && echo $c; mono_under $c; done; }
if kill -0 $runner_pid 2>/dev/null; then killed=1; echo "The runner did not end 60 s after its summary: stopped."; kill $(mono_under $runner_pid); fi
wait $runner_pid
rc=$?
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" $log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
rm -f $log
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
if [ "$killed" = 1 ]; then rc=$(( failed + errors > 0 ? 1 : 0 )); fi
exit $rc
