#!/usr/bin/env bash
# Compila el servicio y corre sus pruebas contra la base que prepara db/setup.sh.
# Instala lo que falte: mono-complete (corre las pruebas net48) y mariadb-server (db/setup.sh).
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mono >/dev/null 2>&1; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi

db/setup.sh
dotnet test tests/BackEnd.Tests
