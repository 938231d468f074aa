// The courier Renvovel's business API (034's RenvovelConsultas and ConsultasRenvovel's consultaMotorizados, directly
// or through ws_pventa): a company signs in with its RUC, API key and e-mail and gets a token; with it, it books a
// courier for a route of branches, reads a booking and cancels it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EstructuraRenvovel;
using Newtonsoft.Json.Linq;

namespace Socios
{
    public static class Renvovel
    {
        class Reserva
        {
            public int Id;
            public string[] Puntos;
            public string Referencia, Usuario, Estado = "PENDING", Empresa;
        }

        static readonly ConcurrentDictionary<string, string> Sesiones = new ConcurrentDictionary<string, string>();
        static readonly ConcurrentDictionary<int, Reserva> Reservas = new ConcurrentDictionary<int, Reserva>();
        static int ultima = 1000;

        public static Respuesta Atender(Peticion p)
        {
            if (p.Metodo != "POST")
                return null;
            JObject cuerpo = p.Json();
            if (p.Ruta == "api/protected/login/business")
                return Ingresar(cuerpo);
            string empresa;
            if (!Sesiones.TryGetValue(p.Cabeceras["Authorization"] ?? "", out empresa))
                return Respuesta.De(new RespuestaCancelar { code = 401, status = false, message = "Token no válido" }, 401);
            switch (p.Ruta)
            {
                case "api/private/business-bookings/create-domicile": return Reservar(cuerpo, empresa);
                case "api/private/business-bookings/detail-full": return Detalle(cuerpo);
                case "api/private/business-bookings/cancel": return Cancelar(cuerpo);
            }
            return null;
        }

        static Respuesta Ingresar(JObject cuerpo)
        {
            string ruc = (string)cuerpo["ruc"] ?? "", clave = (string)cuerpo["apiKey"] ?? "", correo = (string)cuerpo["email"] ?? "";
            if (ruc.Length != 13 || !ruc.All(char.IsDigit) || clave == "" || !correo.Contains("@"))
                return Respuesta.De(new RespuestaAcceso { code = 401, status = false, title = "Acceso", message = "RUC, clave o correo no válidos" });
            string token = "RV." + Servidor.Numero(ruc + clave + correo, 1000000) + "." + Guid.NewGuid().ToString("N");
            Sesiones[token] = ruc;
            return Respuesta.De(new RespuestaAcceso
            {
                code = 200, status = true, title = "Acceso", message = "Ingreso correcto", jwtToken = token, ruc = ruc, email = correo,
                businessName = "EMPRESA " + ruc, id = Servidor.Numero(ruc, 100000), countryCode = "EC"
            });
        }

        static Respuesta Reservar(JObject cuerpo, string empresa)
        {
            string[] puntos = cuerpo["businessBranchNamesToTransfer"] is JArray a ? a.Select(x => (string)x).Where(x => !string.IsNullOrEmpty(x)).ToArray() : new string[0];
            string referencia = (string)cuerpo["orderReference"] ?? "";
            if (puntos.Length < 2 || referencia == "")
                return Respuesta.De(new RespuestaEnvioDomicilio { code = 400, status = false, message = "La ruta necesita al menos dos puntos y una referencia" });
            Reserva reserva = new Reserva { Id = Interlocked.Increment(ref ultima), Puntos = puntos, Referencia = referencia, Usuario = (string)cuerpo["businessUserEmail"], Empresa = empresa };
            Reservas[reserva.Id] = reserva;
            return Respuesta.De(new RespuestaEnvioDomicilio { code = 200, status = true, bookingId = reserva.Id, message = "Reserva " + reserva.Id + " creada" });
        }

        static Respuesta Detalle(JObject cuerpo)
        {
            Reserva r;
            if (!Reservas.TryGetValue((int?)cuerpo["bookingId"] ?? 0, out r))
                return Respuesta.De(new RespuestaDetalleOrden { code = 404, status = false, message = "La reserva no existe" });
            return Respuesta.De(new RespuestaDetalleOrden
            {
                code = 200, status = true, title = "Reserva", message = "OK", bookingId = r.Id, id = r.Id, bookingStatus = r.Estado,
                bookingStatusName = r.Estado == "PENDING" ? "Pendiente" : "Cancelada", description = r.Referencia, storeName = "EMPRESA " + r.Empresa,
                firstPointAddress = r.Puntos[0], firstPointSender = r.Usuario, lastPointAddress = r.Puntos[r.Puntos.Length - 1],
                extraPoints = r.Puntos.Skip(1).Take(r.Puntos.Length - 2).Select((x, i) => new extraPoint { address = x, pointOrder = i + 2 }).ToArray()
            });
        }

        static Respuesta Cancelar(JObject cuerpo)
        {
            Reserva r;
            if (!Reservas.TryGetValue((int?)cuerpo["bookingId"] ?? 0, out r) || r.Estado != "PENDING")
                return Respuesta.De(new RespuestaCancelar { code = 409, status = false, message = "La reserva no existe o ya fue cancelada" });
            r.Estado = "CANCELLED";
            return Respuesta.De(new RespuestaCancelar { code = 200, status = true, message = "Reserva " + r.Id + " cancelada: " + (string)cuerpo["cancelReason"] });
        }
    }
}
