#!/usr/bin/env bash
# Builds if needed, starts the loading-engine stand-in (stubs/) on its sample data in the
# communication folder named by the program's ini, runs the program with that ini, and stops the
# stand-in when the program ends. Run it under a display (xvfb-run -a ./start.sh on a server).
set -eu
cd "$(dirname "$0")"
dotnet build EvnoTo.slnx -nologo -v q >/dev/null
cd src/bin/Debug/net48
dossier=$(sed -n 's/^ *CHALLENGE_ROADEF_ARBO_DATA_DIALOG *= *//p' EvnoTo.ini | tr -d '\r')
mono ../../../../stubs/bin/Debug/net48/LoadEngine.exe "$dossier" ../../../../stubs/echantillon.txt &
moteur=$!
trap 'kill $moteur' EXIT
sleep 1
mono EvnoTo.exe EvnoTo.ini
