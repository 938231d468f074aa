// The payroll credit MiSueldo (034's AppMiSueldo through ws_pventa's ejecutarMetodoPrestacionExterna, at the methods of
// par.tbl_MetodoPrestacionExterna): the pharmacy's session (Login), whose token comes and goes in the "token" header,
// the check that a customer may buy on credit (Cliente) and the reversal of the last operation (Reverso). Each answer
// carries a new token. The credit itself and its cancellation go out signed with the partner's keys, which the code
// holds as placeholders: AppMiSueldo cannot sign them, so they never reach this service.
using System;
using System.Collections.Concurrent;
using EstructuraConvenioExterno.Clases;
using Newtonsoft.Json.Linq;

namespace Socios
{
    public static class MiSueldo
    {
        static readonly ConcurrentDictionary<string, string> Sesiones = new ConcurrentDictionary<string, string>();

        public static Respuesta Atender(Peticion p)
        {
            if (p.Metodo != "POST")
                return null;
            JObject cuerpo = p.Json();
            string usuario;
            if (p.Ruta == "login")
            {
                usuario = (string)cuerpo["usuario"] ?? "";
                if (usuario == "" || ((string)cuerpo["clave"] ?? "") == "")
                    return Respuesta.De(new { codigoMensaje = "91", descripcionMensaje = "Usuario o clave vacíos" }, 401);
                return ConToken(Respuesta.De(new { codigoMensaje = "0", descripcionMensaje = "Sesión iniciada" }), usuario);
            }
            string token = p.Cabeceras["token"] ?? "";
            if (!Sesiones.TryRemove(token, out usuario))
                return Respuesta.De(new RespuestaValidar { codigoMensaje = "91", descripcionMensaje = "Sesión no válida" }, 401);
            switch (p.Ruta)
            {
                case "clientes": return ConToken(Cliente(cuerpo), usuario);
                case "reverso": return ConToken(Respuesta.De(new { codigoMensaje = "0", descripcionMensaje = "Reverso registrado" }), usuario);
            }
            return null;
        }

        static Respuesta ConToken(Respuesta respuesta, string usuario)
        {
            string token = Guid.NewGuid().ToString("N");
            Sesiones[token] = usuario;
            respuesta.Cabeceras["token"] = token;
            return respuesta;
        }

        static Respuesta Cliente(JObject cuerpo)
        {
            string documento = (string)cuerpo["documento"] ?? "", ruc = (string)cuerpo["ruc"] ?? "";
            bool valido = Servidor.CedulaValida(documento);
            return Respuesta.De(new RespuestaValidar
            {
                codigoMensaje = valido ? "0" : "14", codigoRespuestaISO = valido ? "00" : "14",
                descripcionMensaje = valido ? "Cliente habilitado para crédito" : "Documento " + documento + " no válido",
                codigoComercio = ruc, codigoTerminal = (string)cuerpo["codigoCaja"], codigoInstitucionAut = valido ? Servidor.Numero(documento, 900) + 100 : 0,
                nombreInstitucionAut = valido ? "EMPLEADOR " + documento.Substring(0, 2) : "", nombreCliente = ""
            });
        }
    }
}
