#!/usr/bin/env bash
# Builds when needed, starts the agent stand-in on a copy of its sample data, runs the example,
# and stops the agent when the example closes. Under Xvfb: xvfb-run -a bash example/run.sh
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build example/Example.csproj -nologo -v q
dotnet build stubs/Agent/Agent.csproj -nologo -v q
port="${VIDEOUTILS_AGENT_PORT:-8081}"
log=$(mktemp)
mono stubs/Agent/bin/Debug/net48/VideoAgentStub.exe "$port" "$@" > "$log" 2>&1 &
agent=$!
trap 'kill $agent 2>/dev/null; rm -f "$log"' EXIT
for _ in $(seq 50); do grep -q listening "$log" && break; sleep 0.2; done
cat "$log"
mono example/bin/Debug/net48/VideoUtilsExample.exe
