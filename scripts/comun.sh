#!/usr/bin/env bash
# Shared by scripts/test and scripts/puntoventa: installs what is missing (Debian's packages) and
# starts the hosts that the program talks to on this machine, when they are not running.
set -euo pipefail
RAIZ=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
PG_BIN=/usr/lib/postgresql/15/bin
export MONO_IOMAP=all
# The Windows event log that the parts write to (EventLog): Mono keeps each entry as a file under this folder.
export MONO_EVENTLOG_TYPE=local:/tmp/puntoventa-eventlog
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

instalar() {
    local falta=()
    command -v mono >/dev/null || falta+=(mono-complete)
    command -v xsp4 >/dev/null || falta+=(mono-xsp4)
    command -v xvfb-run >/dev/null || falta+=(xvfb xauth)
    [ -x "$PG_BIN/postgres" ] || falta+=(postgresql-15)
    if [ ${#falta[@]} -gt 0 ]; then
        echo "Instalando: ${falta[*]}"
        local sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
        $sudo apt-get update -qq
        DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq "${falta[@]}" >/dev/null
    fi
}

compilar() {
    dotnet build "$RAIZ/PuntoVenta.sln" -nologo -v q -clp:ErrorsOnly
}

# The ASMX replacements under Mono's System.Web on 127.0.0.1:8081, served by ws_pventa's host (stubs/ws_pventa/src/
# Servidor.cs) at these paths: ws_pventa (/ws_puntoventa/ws_pventa.asmx), WS_Credito (/WS_Credito/Service.asmx),
# ws_bodega (/ws_bodega/ws_bodega.asmx), ws_ordenconsumo (/ws_ordenconsumo/wsordenconsumo.asmx); the settings point
# the clients at them. Every worktree on the machine shares them.
WSPVENTA_PUERTO=8081
WSPVENTA_APLICACIONES="ws_puntoventa:ws_pventa WS_Credito:WS_Credito ws_bodega:ws_bodega ws_ordenconsumo:ws_ordenconsumo"
WSPVENTA_PID=/tmp/puntoventa-wspventa.pid

wspventa_parar() {
    if [ -f "$WSPVENTA_PID" ]; then
        kill "$(cat "$WSPVENTA_PID")" 2>/dev/null || true
        rm -f "$WSPVENTA_PID"
        for _ in $(seq 50); do escucha $WSPVENTA_PUERTO || break; sleep 0.1; done
    fi
    # A host that outlived its TERM, or whose pid file a failed start overwrote, still holds the port.
    if escucha $WSPVENTA_PUERTO && command -v fuser >/dev/null; then
        fuser -k -KILL $WSPVENTA_PUERTO/tcp >/dev/null 2>&1 || true
        sleep 1
    fi
}

# Builds the services of this checkout (with the settings of its PuntoVenta/App.config) and starts them.
wspventa_iniciar() {
    local a aplicaciones=()
    for a in $WSPVENTA_APLICACIONES; do
        dotnet build "$RAIZ/stubs/${a#*:}/${a#*:}.csproj" -nologo -v q -clp:ErrorsOnly >/dev/null
        aplicaciones+=("/${a%:*}:$RAIZ/stubs/${a#*:}")
    done
    nohup mono "$RAIZ/stubs/ws_pventa/bin/ws_pventa.dll" $WSPVENTA_PUERTO "${aplicaciones[@]}" >/tmp/puntoventa-wspventa.log 2>&1 &
    echo $! > "$WSPVENTA_PID"
    for _ in $(seq 100); do escucha $WSPVENTA_PUERTO && return 0; sleep 0.2; done
    echo "Los servicios ASMX no arrancaron (ver /tmp/puntoventa-wspventa.log)" >&2
    return 1
}

# The printer stand-in (stubs/Etiquetas): a CUPS queue "Etiquetas", the default printer, that keeps each
# job as <temp>/Etiquetas/<job>.ps (043's labels print on the default printer); the tests read the labels' text with gs.
impresora() {
    if ! command -v cupsd >/dev/null || ! command -v lpadmin >/dev/null || ! command -v gs >/dev/null; then
        echo "Instalando: cups-daemon cups-client ghostscript"
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends cups-daemon cups-client ghostscript >/dev/null
    fi
    install -m 755 "$RAIZ/stubs/Etiquetas/etiquetas" /usr/lib/cups/backend/etiquetas
    if ! lpstat -r 2>/dev/null | grep -qx "scheduler is running"; then
        mkdir -p /run/cups
        /usr/sbin/cupsd
        for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -qx "scheduler is running" && break; sleep 0.1; done
    fi
    lpstat -p Etiquetas >/dev/null 2>&1 || lpadmin -p Etiquetas -E -v "etiquetas:${TMPDIR:-/tmp}/Etiquetas"
    lpadmin -d Etiquetas
}

# PostgreSQL 15 (one cluster for the machine, under /tmp) and the SQL Server stand-in (stubs/SqlServer) on
# 127.0.0.1:1433, which runs T-SQL on it. Every worktree on the machine shares them.
PG_DIR=/tmp/puntoventa-pg
PG_PUERTO=5439
SQLSERVER_PID=/tmp/puntoventa-sqlserver.pid

escucha() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

postgres_iniciar() {
    "$PG_BIN/pg_isready" -q -h 127.0.0.1 -p $PG_PUERTO && return 0
    local como=()
    if [ "$(id -u)" = 0 ]; then como=(runuser -u postgres --); fi
    mkdir -p "$PG_DIR"
    [ "$(id -u)" = 0 ] && chown postgres "$PG_DIR"
    if [ ! -f "$PG_DIR/datos/PG_VERSION" ]; then
        (cd "$PG_DIR" && "${como[@]}" "$PG_BIN/initdb" -D "$PG_DIR/datos" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null)
    fi
    (cd "$PG_DIR" && "${como[@]}" "$PG_BIN/pg_ctl" -D "$PG_DIR/datos" -l "$PG_DIR/log" -w \
        -o "-p $PG_PUERTO -k $PG_DIR -c listen_addresses=127.0.0.1" start >/dev/null)
}

sqlserver_parar() {
    if [ -f "$SQLSERVER_PID" ]; then
        kill "$(cat "$SQLSERVER_PID")" 2>/dev/null || true
        rm -f "$SQLSERVER_PID"
        for _ in $(seq 50); do escucha 1433 || break; sleep 0.1; done
    fi
}

# Builds the stand-in of this checkout, re-creates the databases from database/*.sql and starts it.
sqlserver_iniciar() {
    local dll="$RAIZ/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll"
    dotnet build "$RAIZ/stubs/SqlServer/SqlServer.csproj" -nologo -v q -clp:ErrorsOnly >/dev/null
    if escucha 1433; then echo "El puerto 1433 está ocupado por otro proceso" >&2; return 1; fi
    dotnet "$dll" --esquema "$RAIZ/database"
    nohup dotnet "$dll" 1433 >/tmp/puntoventa-sqlserver.log 2>&1 &
    echo $! > "$SQLSERVER_PID"
    for _ in $(seq 100); do escucha 1433 && return 0; sleep 0.2; done
    echo "El SQL Server de reemplazo no arrancó (ver /tmp/puntoventa-sqlserver.log)" >&2
    return 1
}

# Starts what is not running; with "reiniciar", the SQL Server stand-in, the ASMX services, the WCF services and the
# stand-ins of the devices and partners are started again from this checkout.
servicios() {
    impresora
    postgres_iniciar
    if [ "${1:-}" = reiniciar ]; then sqlserver_parar; sqlserver_iniciar; wspventa_parar; wspventa_iniciar
    else
        escucha 1433 || sqlserver_iniciar
        escucha $WSPVENTA_PUERTO || wspventa_iniciar
    fi
    reemplazos "$@"
}

# The replacements of the maker's WCF services and the stand-ins of the devices and partners' services (console
# programs under Mono, stubs/<nombre>/bin/<nombre>.exe) at the addresses that the settings and database/ give the code:
# the cash vault (stubs/WcfBoxVault), invoicing (stubs/FarmaInvoincing), the top-ups (stubs/wcfRecargas) and electronic
# money (stubs/DineroElectronico) at their clients' endpoints in PuntoVenta/App.config, the partners' REST services
# (stubs/Socios; the URLs of par.tbl_*, tbl_tablas RENVOVEL, PV_PAR_ClaveRecetaElectronica, PUNTOVENTA/URLSERVICIOSALUD),
# the Medianet card switch (stubs/Medianet; DF_PARAMETROSCOMPANIA), the customer display (stubs/PantallaCliente; tbl_tablas
# MONITOR), the mail server (stubs/Correo; mailSettings in PuntoVenta/App.config) and the DataFast terminal
# (stubs/DataFast, no port: it watches the folder CarpetaDataFast).
# Every worktree on the machine shares them.
REEMPLAZOS="WcfBoxVault:8080 FarmaInvoincing:8082 wcfRecargas:8083 DineroElectronico:8084 Socios:8070 Medianet:8071 PantallaCliente:8072 Correo:2525 DataFast:"

reemplazos() {
    local s nombre puerto pid
    for s in $REEMPLAZOS; do
        nombre=${s%:*} puerto=${s#*:} pid=/tmp/puntoventa-${s%:*}.pid
        if [ "${1:-}" = reiniciar ] && [ -f "$pid" ]; then
            kill "$(cat "$pid")" 2>/dev/null || true
            rm -f "$pid"
            for _ in $(seq 50); do [ -n "$puerto" ] && escucha $puerto || break; sleep 0.1; done
        fi
        if [ -n "$puerto" ]; then escucha $puerto && continue
        else [ -f "$pid" ] && kill -0 "$(cat "$pid")" 2>/dev/null && continue
        fi
        [ -f "$RAIZ/stubs/$nombre/bin/$nombre.exe" ] || dotnet build "$RAIZ/stubs/$nombre/$nombre.csproj" -nologo -v q -clp:ErrorsOnly >/dev/null
        nohup mono "$RAIZ/stubs/$nombre/bin/$nombre.exe" $puerto >/tmp/puntoventa-$nombre.log 2>&1 &
        echo $! > "$pid"
        [ -n "$puerto" ] || continue
        for _ in $(seq 100); do escucha $puerto && break; sleep 0.2; done
        escucha $puerto || { echo "$nombre no arrancó (ver /tmp/puntoventa-$nombre.log)" >&2; return 1; }
    done
}
