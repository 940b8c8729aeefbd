#!/usr/bin/env bash
# Builds FindIP (extra arguments go to dotnet build) and starts it on the program's side of the
# stand-in devices' network (stubs/netns.sh): on the caller's display, else under xvfb-run.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q "$@"
x=
[ -n "${DISPLAY:-}" ] || x="xvfb-run -a"
exec stubs/netns.sh $x mono src/bin/Debug/net48/FindIP.exe
