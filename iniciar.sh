#!/usr/bin/env bash
# Construye todo, levanta el servicio web de reemplazo en 127.0.0.1:5180 y enciende el dispositivo.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Conforme.sln -nologo -v q 1>&2
dotnet stubs/TestConsulta/bin/Debug/net10.0/TestConsulta.dll --urls http://127.0.0.1:5180 > "${TMPDIR:-/tmp}/testconsulta.log" 2>&1 &
servicio=$!
trap 'kill $servicio' EXIT
until (echo > /dev/tcp/127.0.0.1/5180) 2> /dev/null; do sleep 0.2; done
mono stubs/Dispositivo/bin/Debug/net48/Dispositivo.exe
