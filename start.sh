#!/usr/bin/env bash
# Compila el sitio y arranca lo que necesita: PostgreSQL, el stand-in de Forge, fastcgi-mono-server4 detras de nginx en 127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
raiz=$PWD
dotnet build src
# PostgreSQL 15 (cluster de Debian "15 main"): rol, base y esquema
pg_ctlcluster 15 main start 2>/dev/null || true
su postgres -c "createuser jallelor; createdb -O jallelor jallelor; psql -qc \"ALTER ROLE jallelor PASSWORD 'jallelor'\"" 2>/dev/null || true
PGPASSWORD=jallelor psql -q -h 127.0.0.1 -U jallelor -d jallelor -f db/esquema.sql
mkdir -p /tmp/jallelor
pkill -f fastcgi-mono-server4 || true
# stand-in de los servidores de Autodesk (stubs/), en la URL FORGE_BASE_URL de Web.config
pkill -f forge.exe || true
mcs -r:System.Web -r:System.Web.Extensions -out:/tmp/jallelor/forge.exe stubs/ForgeStub.cs
nohup mono /tmp/jallelor/forge.exe http://127.0.0.1:9100/ jallelor-id jallelor-secreto > /tmp/jallelor/forge.log 2>&1 &
nginx -p "$raiz/" -c nginx.conf -s stop 2>/dev/null || true
nohup fastcgi-mono-server4 --applications=/:"$raiz/src" --socket=tcp:127.0.0.1:9000 > /tmp/jallelor/mono.log 2>&1 &
nginx -p "$raiz/" -c nginx.conf
for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && exit 0
    sleep 2
done
echo "el sitio no responde; ver /tmp/jallelor/*.log" >&2
exit 1
