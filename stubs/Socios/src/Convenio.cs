// The insurer's credit service of an external agreement (034's ConvenioExterno, directly or through ws_pventa), at the
// methods of par.tbl_MetodoServicioExterno: a token for the pharmacy's user (Token), the member's contract and plan
// (Contrato), the coverage of the medicines of a sale with its diagnoses (Validar), the credit of a covered sale
// (Confirmar) and its cancellation (Anular). A plan covers 80% of the medicines when the sale has a diagnosis.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EstructuraConvenioExterno.Clases;

namespace Socios
{
    public static class Convenio
    {
        const decimal Cobertura = 80;
        static readonly ConcurrentDictionary<string, string> Tokens = new ConcurrentDictionary<string, string>();
        static readonly ConcurrentDictionary<string, EnvioCobertura> Coberturas = new ConcurrentDictionary<string, EnvioCobertura>();
        static readonly ConcurrentDictionary<int, bool> Creditos = new ConcurrentDictionary<int, bool>();
        static int ultimo = 50000;

        public static Respuesta Atender(Peticion p)
        {
            if (p.Metodo == "POST" && p.Ruta == "token")
                return Token(p);
            string autorizacion = p.Cabeceras["Authorization"] ?? "";
            if (!Tokens.Keys.Any(t => autorizacion.Contains("Bearer " + t)))
                return Respuesta.De(new RespuestaConvenio { Estado = "ERROR", Mensajes = new[] { "Token no válido" } }, 401);
            string[] ruta = p.Ruta.Split('/');
            if (p.Metodo == "GET" && ruta.Length == 3 && ruta[0] == "contratos")
                return Contrato(ruta[1], ruta[2]);
            if (p.Metodo != "POST")
                return null;
            switch (p.Ruta)
            {
                case "coberturas": return Validar(p.Como<EnvioCobertura>());
                case "creditos": return Confirmar(p.Como<IngresoCredito>());
                case "creditos/anular": return Anular(p.Como<Anulacion>());
            }
            return null;
        }

        static Respuesta Token(Peticion p)
        {
            string usuario, clave;
            if (!p.Formulario.TryGetValue("username", out usuario) || !p.Formulario.TryGetValue("password", out clave) || usuario == "" || clave == "")
                return Respuesta.De(new { error = "invalid_grant", error_description = "Usuario o clave vacíos" }, 400);
            string token = Guid.NewGuid().ToString("N");
            Tokens[token] = usuario;
            return Respuesta.De(new { accessToken = token, token_type = "Bearer", expires_in = 3600 });
        }

        static Respuesta Contrato(string tipo, string documento)
        {
            if (tipo == "C" && !Servidor.CedulaValida(documento))
                return Respuesta.De(new RespuestaConvenio { Estado = "ERROR", Mensajes = new[] { "No existe contrato para el documento " + documento } });
            int numero = Servidor.Numero(documento, 900000) + 100000;
            return Respuesta.De(new RespuestaConvenio
            {
                Estado = "OK", Mensajes = new string[0],
                Datos = new List<Dato> { new Dato {
                    Codigo = numero, Numero = "CT-" + documento, CodigoPlan = "MED" + Cobertura, NombrePlan = "PLAN MEDICINAS " + Cobertura + "%", Estado = "ACTIVO",
                    Observaciones = "", Titular = new Titular { Numero = numero, TipoDocumento = tipo, NumeroDocumento = documento, Nombres = "", Apellidos = "" },
                    Beneficiarios = new List<Beneficiario> { new Beneficiario {
                        NumeroPersona = numero.ToString(), TipoDocumento = tipo, NumeroDocumento = documento, Nombres = "", Apellidos = "", RelacionDependiente = "TITULAR",
                        Observaciones = "", BeneficiosPlan = new List<BeneficioPlan> { new BeneficioPlan { Nombre = "MEDICINAS", Credito = true, Valor = Cobertura } } } } } }
            });
        }

        static Respuesta Validar(EnvioCobertura envio)
        {
            bool cubre = envio.Diagnostico != null && envio.Diagnostico.Count > 0 && envio.Medicamento != null && envio.Medicamento.Count > 0;
            string codigo = "";
            if (cubre)
            {
                codigo = "COB" + Servidor.Numero(envio.CodigoContrato + "|" + envio.NumeroPersonaBeneficiario + "|" + string.Join(",", envio.Medicamento.Select(m => m.CodigoProducto)) + "|" + DateTime.Now.Ticks, 10000000);
                Coberturas[codigo] = envio;
            }
            return Respuesta.De(new RespuestaCredito
            {
                Estado = "OK", Mensajes = new string[0],
                Datos = new DatoCredito
                {
                    CodigoCobertura = codigo, CodigoContrato = envio.CodigoContrato, NumeroPersonaBeneficiario = envio.NumeroPersonaBeneficiario, CreditoGeneral = cubre,
                    MensajeGeneral = cubre ? "Medicinas cubiertas al " + Cobertura + "%" : "La venta necesita medicinas y un diagnóstico", Diagnosticos = envio.Diagnostico,
                    Medicamento = (envio.Medicamento ?? new List<Medicamento>()).Select(m => new MedicamentoRespuesta
                    {
                        CodigoProducto = m.CodigoProducto, DescripcionProducto = m.DescripcionProducto, PrincipioActivo = m.PrincipioActivo,
                        Credito = cubre, CoberturaSalud = cubre ? (double)Cobertura : 0, Mensaje = cubre ? "Cubierto" : "Sin diagnóstico"
                    }).ToList()
                }
            });
        }

        static Respuesta Confirmar(IngresoCredito credito)
        {
            EnvioCobertura cobertura;
            if (credito.CodigoCobertura == null || !Coberturas.TryGetValue(credito.CodigoCobertura, out cobertura))
                return Respuesta.De(new RespuestaCreditoID { Estado = "OK", Mensajes = new string[0], Datos = new IDCredito { autorizacion = "0", Mensaje = "La cobertura no existe", CodigoCobertura = credito.CodigoCobertura } });
            string ajenos = string.Join(", ", (credito.Medicamentos ?? new List<MedicamentoCredito>()).Select(m => m.CodigoProducto).Where(c => !cobertura.Medicamento.Any(m => m.CodigoProducto == c)));
            if (credito.Medicamentos == null || credito.Medicamentos.Count == 0 || ajenos != "")
                return Respuesta.De(new RespuestaCreditoID { Estado = "ERROR", Mensajes = new[] { "Medicinas fuera de la cobertura: " + (ajenos == "" ? "ninguna enviada" : ajenos) } });
            int id = Interlocked.Increment(ref ultimo);
            Creditos[id] = true;
            Coberturas.TryRemove(credito.CodigoCobertura, out cobertura);
            return Respuesta.De(new RespuestaCreditoID
            {
                Estado = "OK", Mensajes = new string[0],
                Datos = new IDCredito { autorizacion = "1", IdCredito = id.ToString(), CodigoCobertura = credito.CodigoCobertura, NumeroConvenio = cobertura.NumeroConvenio, Mensaje = "Crédito " + id + " autorizado" }
            });
        }

        static Respuesta Anular(Anulacion anulacion)
        {
            bool vigente;
            bool anulado = Creditos.TryGetValue(anulacion.IdCredito, out vigente) && vigente;
            if (anulado)
                Creditos[anulacion.IdCredito] = false;
            return Respuesta.De(new RespuestaAnulacion
            {
                Estado = "OK", Mensajes = new string[0],
                Datos = new DatosAnulacion { Anulado = anulado, IdCredito = anulacion.IdCredito, NumeroConvenio = anulacion.NumeroConvenio, Mensaje = anulado ? "Crédito anulado" : "El crédito no existe o ya fue anulado", CodigoError = anulado ? "" : "404" }
            });
        }
    }
}
