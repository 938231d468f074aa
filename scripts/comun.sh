#!/usr/bin/env bash
# Shared by scripts/test and scripts/puntoventa: installs what is missing (Debian's packages) and
# starts the hosts that the program talks to on this machine, when they are not running.
set -euo pipefail
RAIZ=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

instalar() {
    local falta=()
    command -v mono >/dev/null || falta+=(mono-complete)
    command -v xsp4 >/dev/null || falta+=(mono-xsp4)
    command -v xvfb-run >/dev/null || falta+=(xvfb xauth)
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

# The ws_pventa replacement (stubs/ws_pventa, an ASMX service under Mono's System.Web) on 127.0.0.1:8081, at
# /ws_puntoventa/ws_pventa.asmx; the settings point the clients at it. Every worktree on the machine shares it.
WSPVENTA_PUERTO=8081
WSPVENTA_PID=/tmp/puntoventa-wspventa.pid

wspventa_parar() {
    if [ -f "$WSPVENTA_PID" ]; then
        kill "$(cat "$WSPVENTA_PID")" 2>/dev/null || true
        rm -f "$WSPVENTA_PID"
        for _ in $(seq 50); do escucha $WSPVENTA_PUERTO || break; sleep 0.1; done
    fi
}

# Builds the service of this checkout (with the settings of its PuntoVenta/App.config) and starts it.
wspventa_iniciar() {
    dotnet build "$RAIZ/stubs/ws_pventa/ws_pventa.csproj" -nologo -v q -clp:ErrorsOnly >/dev/null
    nohup mono "$RAIZ/stubs/ws_pventa/bin/ws_pventa.dll" $WSPVENTA_PUERTO >/tmp/puntoventa-wspventa.log 2>&1 &
    echo $! > "$WSPVENTA_PID"
    for _ in $(seq 100); do escucha $WSPVENTA_PUERTO && return 0; sleep 0.2; done
    echo "ws_pventa no arrancó (ver /tmp/puntoventa-wspventa.log)" >&2
    return 1
}

escucha() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

# Starts what is not running; with "reiniciar", ws_pventa is started again from this checkout.
servicios() {
    impresora
    if [ "${1:-}" = reiniciar ]; then wspventa_parar; wspventa_iniciar
    elif ! escucha $WSPVENTA_PUERTO; then wspventa_iniciar
    fi
}

# The printer stand-in (stubs/Etiquetas): a CUPS queue "Etiquetas", the default printer, that keeps each
# job as <temp>/Etiquetas/<job>.ps (043's labels print on the default printer).
impresora() {
    if ! command -v cupsd >/dev/null || ! command -v lpadmin >/dev/null; then
        echo "Instalando: cups-daemon cups-client"
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends cups-daemon cups-client >/dev/null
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
