#!/usr/bin/env bash
# Starts the sensor stand-in behind a pty pair: the program opens /dev/ttyUSB9, the stand-in /tmp/ttyV1.
# Usage: stubs/sensor.sh [--modbus|--bt]   (builds the stand-in and stubs/libptyshim.so when missing)
set -e
cd "$(dirname "$0")"
[ -f libptyshim.so ] || gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl
[ -f Sensor/bin/Debug/net48/Sensor.exe ] || dotnet build Sensor/Sensor.csproj >/dev/null
socat pty,raw,echo=0,link=/dev/ttyUSB9 pty,raw,echo=0,link=/tmp/ttyV1 &
trap 'kill $!' EXIT
sleep 1
mono Sensor/bin/Debug/net48/Sensor.exe /tmp/ttyV1 "$@"
