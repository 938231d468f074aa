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

servicios() {
    :
}
