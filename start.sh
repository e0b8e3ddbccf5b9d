#!/bin/sh
# Starts RemoteDisplayClient from the build output, with three recorder stand-ins (stubs/) on this
# machine's loopback network: two on set 1 (X-Series without TLS, GR-Series with TLS) and one on
# set 2. They are stopped when the program exits.
set -e
cd "$(dirname "$0")"
[ -f RemoteDisplayClient/bin/Debug/net48/RemoteDisplayClient.exe ] || dotnet build -v q RemoteDisplayClient.sln
cd RemoteDisplayClient/bin/Debug/net48
./recorder-standin 127.0.0.11 1 "Multitrend SX" ABC123456 V1.0.4 0 & pids="$!"
./recorder-standin 127.0.0.12 1 "Multitrend GR" ABC912345 V2.1.0 1 & pids="$pids $!"
./recorder-standin 127.0.0.13 2 "Minitrend QX" ABC234567 V1.0.2 0 & pids="$pids $!"
trap 'kill $pids' EXIT
mono RemoteDisplayClient.exe
