#!/usr/bin/env bash
# Builds the program and runs the xunit tests under Mono and Xvfb, with the Windows API stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build dalbevex/dalbevex.csproj
export MONO_IOMAP=all MONO_CONFIG="$PWD/dalbevex/bin/Debug/net48/mono.config"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/dalbevex.Tests.csproj "$@"
