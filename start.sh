#!/usr/bin/env bash
# Arranca el servicio en http://127.0.0.1:8080/: nginx pasa cada peticion por FastCGI a
# fastcgi-mono-server4, que sirve src/ como la aplicacion "/". Queda en primer plano; al
# terminar (Ctrl+C) detiene los dos.
set -euo pipefail
cd "$(dirname "$0")"

faltan=""
for paquete in mono-complete mono-fastcgi-server4 nginx-light mariadb-server; do
	dpkg -s "$paquete" >/dev/null 2>&1 || faltan="$faltan $paquete"
done
if [ -n "$faltan" ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $faltan
fi

db/setup.sh
dotnet build src/BackEnd.csproj

# Fuera de src/: el respaldo JSON del cierre de dia cae en el directorio de trabajo
mkdir -p run
cd run
fastcgi-mono-server4 /applications=/:"$(cd ../src && pwd)" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$PWD" -c "$(cd .. && pwd)/nginx.conf" &
servidor=$!
trap 'kill $fastcgi $servidor 2>/dev/null' EXIT
wait -n
