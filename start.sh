#!/usr/bin/env bash
# Starts Clipboard History under Mono (build it first with the README's test command).
set -e
here=$(cd "$(dirname "$0")" && pwd)
# Windows always has the per-user Run key that StartWithWindowsPreference opens and the application-data
# folder that holds the preferences; Mono's registry and a new account need them made.
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run "${XDG_CONFIG_HOME:-$HOME/.config}"
exec mono "$here/clipmon32/bin/Debug/net48/clipmon32.exe" "$@"
