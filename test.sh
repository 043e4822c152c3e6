#!/usr/bin/env bash
# Builds everything and runs the tests (xunit under Mono and Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ObveDex.sln -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
# Mono plays the program's beeps through ALSA, which has no sound card here: its complaints are dropped.
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Debug/net48/ObveDex.Tests.dll -noshadow "$@" 2> >(grep -v "ALSA lib" >&2)
