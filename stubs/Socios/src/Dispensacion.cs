// The MSP's dispensing service of electronic prescriptions (034's DispensarProducto through ws_pventa), at the methods
// of par.tbl_MetodoServicioExterno: a prescription (Obtener), the authorisation of the medicines and prices that the
// pharmacy will hand out (Validar), the dispensing under that authorisation (Dispensar) and its cancellation (Anular).
// A prescription shows what was authorised and dispensed for it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EstructuraDispensacion.Clases;

namespace Socios
{
    public static class Dispensacion
    {
        class Receta
        {
            public EnvioValidacion Validacion;
            public int Autorizacion;
            public bool Dispensada;
        }

        static readonly ConcurrentDictionary<string, Receta> Recetas = new ConcurrentDictionary<string, Receta>();

        public static Respuesta Atender(Peticion p)
        {
            string[] ruta = p.Ruta.Split('/');
            if (p.Metodo == "GET" && ruta.Length == 2 && ruta[0] == "recetas")
                return Obtener(ruta[1]);
            if (p.Metodo != "POST")
                return null;
            if (ruta.Length == 3 && ruta[0] == "recetas" && ruta[2] == "anular")
                return Anular(ruta[1], p.Ruta);
            switch (p.Ruta)
            {
                case "recetas/validar": return Validar(p.Como<EnvioValidacion>(), p.Ruta);
                case "recetas/dispensar": return Dispensar(p.Como<EnvioDispensacion>(), p.Ruta);
            }
            return null;
        }

        static Respuesta Error(int estado, string mensaje, string ruta)
        {
            return Respuesta.De(new RespuestaError
            {
                error = new RecetaDetalleError { statusCode = estado, message = mensaje, error = estado == 404 ? "Not Found" : estado == 409 ? "Conflict" : "Bad Request" },
                path = "/" + ruta, timestamp = DateTime.UtcNow.ToString("o")
            }, estado);
        }

        static Respuesta Obtener(string oid)
        {
            Receta receta;
            Recetas.TryGetValue(oid, out receta);
            return Respuesta.De(new RespuestaExitosa
            {
                oid = oid, organico_id = Servidor.Numero(oid, 10000), fecha_receta = DateTime.Today, fecha_caducidad = DateTime.Today.AddDays(3), fuente_datos_id = 1,
                establecimiento_id = Servidor.Numero(oid, 1000).ToString(), organico = new Organico { codigoZona = "" },
                paciente = new PacienteExitosa { persona = new PersonaExitosa { tipo_identificacion_id = 1, identificacion = "", nombres = "", apellidos = "" } },
                recetaDetalle = receta == null ? new List<RecetaDetalleExitosa>() : receta.Validacion.recetaDetalle
                    .Select(d => new RecetaDetalleExitosa { id = d.id, medicamento_id = d.medicamento_id, cantidad_prescrita = d.cantidad_prescrita, dosis_cantidad = d.cantidad_prescrita }).ToList()
            });
        }

        static Respuesta Validar(EnvioValidacion envio, string ruta)
        {
            if (string.IsNullOrEmpty(envio.oid) || envio.recetaDetalle == null || envio.recetaDetalle.Count == 0
                || envio.recetaDetalle.Any(d => d.cantidad_prescrita <= 0 || d.precio_farmacia < 0))
                return Error(400, "La receta necesita medicamentos con cantidad y precio", ruta);
            Receta receta;
            if (Recetas.TryGetValue(envio.oid, out receta) && receta.Dispensada)
                return Error(409, "La receta " + envio.oid + " ya fue dispensada", ruta);
            int autorizacion = Servidor.Numero(envio.oid + "|" + envio.farmacia_id + "|" + string.Join(",", envio.recetaDetalle.Select(d => d.medicamento_id + "x" + d.cantidad_prescrita)), 90000000) + 10000000;
            Recetas[envio.oid] = new Receta { Validacion = envio, Autorizacion = autorizacion };
            return Respuesta.De(new respuestaAutorizacion
            {
                oid = envio.oid, codigo_autorizacion = autorizacion,
                recetaDetalle = envio.recetaDetalle.Select(d => new respuestaAutorizacionDetalle { medicamento_id = d.medicamento_id, cantidad_prescrita = d.cantidad_prescrita, precio_farmacia = d.precio_farmacia }).ToList()
            });
        }

        static Respuesta Dispensar(EnvioDispensacion envio, string ruta)
        {
            Receta receta;
            if (envio.receta_oid == null || !Recetas.TryGetValue(envio.receta_oid, out receta) || receta.Autorizacion != envio.codigo_autorizacion)
                return Error(409, "La receta " + envio.receta_oid + " no tiene la autorización " + envio.codigo_autorizacion, ruta);
            if (receta.Dispensada)
                return Error(409, "La receta " + envio.receta_oid + " ya fue dispensada", ruta);
            receta.Dispensada = true;
            return Respuesta.De(new RespuestaDispensar
            {
                receta_oid = envio.receta_oid, farmacia_id = envio.farmacia_id, numero_orden = envio.numero_orden, fecha_dispensacion = DateTime.Now,
                identificacion_dispensador = envio.identificacion_dispensador, dispensador = envio.dispensador, observacion = envio.observacion,
                identificador_receptor = envio.identificador_receptor, receptor = envio.receptor, valor_total = envio.valor_total, fuente_datos_id = 1,
                mensaje_autorizacion = "Receta " + envio.receta_oid + " dispensada con la autorización " + envio.codigo_autorizacion
            });
        }

        static Respuesta Anular(string oid, string ruta)
        {
            Receta receta;
            if (!Recetas.TryGetValue(oid, out receta) || !receta.Dispensada)
                return Error(404, "La receta " + oid + " no tiene una dispensación que anular", ruta);
            receta.Dispensada = false;
            return Respuesta.De(new { oid = oid, anulada = true });
        }
    }
}
