#!/usr/bin/env bash
# Starts Clipboard History under Mono (build it first with the README's test command).
set -e
here=$(cd "$(dirname "$0")" && pwd)
# Windows always has the per-user Run key that StartWithWindowsPreference opens; Mono's registry needs it made.
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
exec mono "$here/001_clipmon32/bin/Debug/net48/clipmon32.exe" "$@"
