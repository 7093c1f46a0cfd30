#!/bin/sh
# Builds everything and runs the tests: under Xvfb (Windows Forms needs a display under Mono),
# with the regedit stand-in first on PATH.
set -e
cd "$(dirname "$0")/.."
dotnet build AudioRendererChanger.slnx
PATH="$PWD/stubs:$PATH" xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll
