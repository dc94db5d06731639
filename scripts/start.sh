#!/usr/bin/env bash
# Builds DorbeRio, starts the stand-ins, and starts the program under Mono.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
dotnet build -v q -nologo "$top/src/DorbeRio.csproj"
. "$top/scripts/services.sh"
MONO_IOMAP=all exec mono "$top/src/bin/Debug/net48/DorbeRio.exe"
