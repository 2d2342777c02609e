#!/usr/bin/env bash
# The start: builds the app, starts the backend stand-in (stubs/Backend) on the port of ZENNOREX_BACKEND_URL,
# launches the app on the Android host stand-in (examples/Launch), then stops the backend by closing its input.
# Settings, accounts and the database are kept in .data.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build examples/Launch >/dev/null && dotnet build stubs/Backend >/dev/null
mkdir -p .data
export ZENNOREX_DATA_DIR="$PWD/.data" HOME="$PWD/.data"
coproc BACKEND { mono stubs/Backend/bin/Debug/net48/Backend.exe; }
read -r ready <&"${BACKEND[0]}" && echo "$ready" >&2
mono examples/Launch/bin/Debug/net48/Launch.exe
if [ -n "${BACKEND[1]:-}" ]; then backend_in=${BACKEND[1]}; exec {backend_in}>&-; fi
wait || true
