#!/usr/bin/env bash
# Starts the app on this machine: the gateway stand-in on http://127.0.0.1:5311/ (the address
# 014's EnvironmentConfig.json names), then the Android device stand-in with the app. The device
# reads its commands (tap, type, back, screen, quit) from standard input and prints the screen on
# standard output; the gateway's log and SMS messages go to standard error. The gateway stops when
# the device quits. Arguments are passed to the device (--data, --timeout).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/AndroidDevice/AndroidDevice.csproj -v q -nologo -clp:ErrorsOnly >&2
dotnet build stubs/GatewayServer/GatewayServer.csproj -v q -nologo -clp:ErrorsOnly >&2
dotnet stubs/GatewayServer/bin/Debug/net10.0/GatewayServer.dll http://127.0.0.1:5311/ >&2 &
gateway=$!
trap 'kill $gateway 2>/dev/null; wait $gateway 2>/dev/null || true' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5311) 2>/dev/null; do
	kill -0 $gateway 2>/dev/null || exit 1
	sleep 0.2
done
dotnet stubs/AndroidDevice/bin/Debug/net10.0/AndroidDevice.dll "$@"
