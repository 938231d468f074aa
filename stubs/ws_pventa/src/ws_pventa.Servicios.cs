// Part of the ws_pventa web service replacement (see ws_pventa.cs): the partners' REST and health services.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using EstructuraConvenioExterno.Clases;
using EstructuraRenvovel.Clases;
using LogicaNegociosPV.Proxy;
using Newtonsoft.Json;
using RestSharp;

namespace WsPventa
{
    // The partners' REST services whose address comes in the call (the agreement's and the dispensing
    // service's methods, headers and parameters from par.tbl_*ServicioExterno, the courier's URL) or from
    // the database (par.tbl_*PrestacionExterna): the service makes the request as 034's direct twins of these
    // calls do (RestSharp, the method's headers and parameters, the token in Authorization) and answers with
    // what the partner answered; the addresses in those rows point at this machine's stand-ins. The insurer's
    // health service (016's ConvenioWebs) is at the setting PUNTOVENTA/URLSERVICIOSALUD: each operation's
    // XML goes to the operation of the same name there.
    public partial class ws_pventa
    {
        /// <summary>The method's headers (cse_*) and parameters (pse_*) of dt_cabeceras and dt_parametros.</summary>
        static string Llamar(string url, string ruta, string verbo, int idMetodo, DataTable dt_parametros, DataTable dt_cabeceras, string autorizacion, string cuerpo)
        {
            RestRequest request = new RestRequest(ruta, verbo == "GET" ? Method.GET : Method.POST);
            if (!string.IsNullOrEmpty(autorizacion))
                request.AddHeader("Authorization", autorizacion);
            if (dt_cabeceras != null)
                foreach (DataRow fila in dt_cabeceras.Select("cse_id_metodo=" + idMetodo))
                    request.AddHeader(fila["cse_nombre_cabecera"].ToString(), fila["cse_valor_cabecera"].ToString());
            if (dt_parametros != null)
                foreach (DataRow fila in dt_parametros.Select("pse_id_metodo=" + idMetodo))
                {
                    if (fila["pse_tipo_parametro"].ToString().Equals("body"))
                        request.AddParameter(fila["pse_nombre_parametro"].ToString(), fila["pse_valor_parametro"].ToString(), ParameterType.RequestBody);
                    else
                        request.AddParameter(fila["pse_nombre_parametro"].ToString(), fila["pse_valor_parametro"].ToString());
                }
            if (cuerpo != null)
                request.AddParameter("application/json", cuerpo, ParameterType.RequestBody);
            IRestResponse response = new RestClient(url).Execute(request);
            if (response.ErrorException != null)
                throw response.ErrorException;
            return response.Content;
        }

        /// <summary>The agreement's method of that name (dt_metodos: mse_*), with its port.</summary>
        static string LlamarMetodo(string nombreMetodo, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, string urlServicio, string token, string cuerpo)
        {
            DataRow[] metodo = dt_metodos.Select("mse_nombre_metodo='" + nombreMetodo + "'");
            if (metodo.Length == 0)
                throw new InvalidOperationException("El convenio no tiene el método " + nombreMetodo);
            string puerto = metodo[0]["mse_puerto"].ToString();
            return Llamar(urlServicio + (puerto == "" ? "" : ":" + puerto), metodo[0]["mse_url_metodo"].ToString(), metodo[0]["mse_tipo_metodo"].ToString(),
                Convert.ToInt32(metodo[0]["mse_id_metodo"]), dt_parametros, dt_cabeceras, token, cuerpo);
        }

        // The external agreements' credit (034's ConvenioExterno).

        /// <summary>The member's contracts and the token that the later calls carry: "json|token".</summary>
        [WebMethod]
        public string obtenerDatosServicioExterno(string tipoDocumento, string documento, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, string urlServicio, int convenio)
        {
            string token = "";
            if (dt_metodos.Select("mse_nombre_metodo='Token'").Length > 0)
            {
                RespuestaAcceso acceso = JsonConvert.DeserializeObject<RespuestaAcceso>(
                    LlamarMetodo("Token", dt_metodos, dt_parametros, dt_cabeceras, urlServicio, null, null).Replace("accessToken", "access_token"));
                token = (string.IsNullOrEmpty(acceso.token_type) ? "Bearer" : acceso.token_type) + " " + acceso.access_token;
            }
            DataTable contrato = dt_metodos.Clone();
            foreach (DataRow fila in dt_metodos.Select("mse_nombre_metodo='Contrato'"))
            {
                fila["mse_url_metodo"] = fila["mse_url_metodo"].ToString().Replace("@documento", documento).Replace("@tipoDocumento", tipoDocumento);
                contrato.ImportRow(fila);
            }
            return LlamarMetodo("Contrato", contrato, dt_parametros, dt_cabeceras, urlServicio, token, null) + "|" + token;
        }

        /// <summary>The coverage of the medicines and diagnoses (as ConvenioExterno.VerificarVenta1 sends it).</summary>
        [WebMethod]
        public string VerificarVenta(DataTable dt_productos, DataTable dt_diagnosticos, int numero_convenio, int codigoContrato, int numeroPersona, DataTable dt_metodos, DataTable dt_delivery, DataTable dt_parametros, DataTable dt_cabeceras, string urlServicio, string token, string CodigoPlan)
        {
            EnvioCobertura envio = new EnvioCobertura();
            envio.Medicamento = dt_productos.Rows.Cast<DataRow>()
                .Where(fila => dt_delivery == null || dt_delivery.Select("ard_codigo='" + fila["codigo"].ToString().Replace("'", "''") + "'").Length == 0)
                .Select(fila => new Medicamento { CodigoProducto = fila["codigo"].ToString(), DescripcionProducto = fila["descripcion"].ToString() }).ToList();
            envio.Diagnostico = dt_diagnosticos.Rows.Cast<DataRow>()
                .Select(fila => new Diagnostico { CodigoDiagnostico = fila["diag_codigo"].ToString(), DescripcionDiagnostico = fila["diag_nombre_diagnostico"].ToString() }).ToList();
            envio.NumeroConvenio = numero_convenio;
            envio.NumeroPersonaBeneficiario = numeroPersona;
            envio.CodigoContrato = codigoContrato;
            return LlamarMetodo("Validar", dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token, JsonConvert.SerializeObject(envio));
        }

        [WebMethod]
        public string ConfirmarVenta(string envioCredito, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, string urlServicio, string token)
        {
            return LlamarMetodo("Confirmar", dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token, envioCredito);
        }

        [WebMethod]
        public string AnularVenta(string envioAnulacion, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, string urlServicio, string token)
        {
            return LlamarMetodo("Anular", dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token, envioAnulacion);
        }

        // The dispensing service's prescriptions (034's DispensarProducto): the method that the call names.

        [WebMethod]
        public string obtenerRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, DataTable dt_puntos, string urlServicio)
        {
            return Llamar(urlServicio, urlMetodo, tipoMetodo, numeroMetodo, dt_parametros, dt_cabeceras, null, null);
        }

        [WebMethod]
        public string validarRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, DataTable dt_puntos, string urlServicio, string datosEnvio)
        {
            return Llamar(urlServicio, urlMetodo, tipoMetodo, numeroMetodo, dt_parametros, dt_cabeceras, null, datosEnvio);
        }

        [WebMethod]
        public string ConfirmarRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, DataTable dt_puntos, string urlServicio, string datosEnvio)
        {
            return Llamar(urlServicio, urlMetodo, tipoMetodo, numeroMetodo, dt_parametros, dt_cabeceras, null, datosEnvio);
        }

        [WebMethod]
        public string anularRecetaDispensacion(int numeroMetodo, string urlMetodo, string tipoMetodo, DataTable dt_metodos, DataTable dt_parametros, DataTable dt_cabeceras, string urlServicio)
        {
            return Llamar(urlServicio, urlMetodo, tipoMetodo, numeroMetodo, dt_parametros, dt_cabeceras, null, null);
        }

        /// <summary>The external services of par.tbl_*PrestacionExterna (BELMETRA, MISUELDO...): 034's RecetasElectronicas.</summary>
        [WebMethod]
        public DataTable[] ejecutarMetodoPrestacionExterna(string nombreMetodo, string referencia, DataTable dt_reemplazos, DataTable dt_cabeceras_nuevas, DataTable dt_parametros_nuevos)
        {
            return new RecetasElectronicas().ejecutarMetodoPrestacionExterna(nombreMetodo, referencia, dt_reemplazos, dt_cabeceras_nuevas, dt_parametros_nuevos).ToArray();
        }

        // The insurer's health service (016's ConvenioWebs): its answer <respuesta> carries the status ("1"
        // done), its message and the authorisation.

        /// <summary>The answer of the health service's operation to the XML (or, with none, to the form's name/value pairs).</summary>
        static string LlamarSalud(string operacion, string xml, params string[] formulario)
        {
            RestRequest request = new RestRequest(operacion, Method.POST);
            if (xml != null)
                request.AddParameter("text/xml", xml, ParameterType.RequestBody);
            for (int i = 0; i < formulario.Length; i += 2)
                request.AddParameter(formulario[i], formulario[i + 1]);
            IRestResponse response = new RestClient(EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "URLSERVICIOSALUD")).Execute(request);
            if (response.ErrorException != null)
                throw response.ErrorException;
            return response.Content;
        }

        [WebMethod]
        public string obtenerClienteServicioSalud(string RUC, string TipoID, string Identificacion)
        {
            return LlamarSalud("obtenerClienteServicioSalud", null, "RUC", RUC, "TipoID", TipoID, "Identificacion", Identificacion);
        }

        [WebMethod]
        public string validarClienteServicio(string xml)
        {
            return LlamarSalud("validarClienteServicio", xml);
        }

        [WebMethod]
        public string actualizarDetalleAutorizacion(string xml)
        {
            return LlamarSalud("actualizarDetalleAutorizacion", xml);
        }

        [WebMethod]
        public string insertaActualizarCliente(string xml)
        {
            return LlamarSalud("insertaActualizarCliente", xml);
        }

        // The courier of the transfers (034's RenvovelConsultas): its business API under Url.

        [WebMethod]
        public string ingresoRenvovelTransferencia(string Url, string datosLogin)
        {
            return Llamar(Url, "/api/protected/login/business", "POST", 0, null, null, null, datosLogin);
        }

        [WebMethod]
        public string crearDomicilioTransferencia(string Url, string jwtToken, string datosDomicilio)
        {
            return Llamar(Url, "/api/private/business-bookings/create-domicile", "POST", 0, null, null, jwtToken, datosDomicilio);
        }

        [WebMethod]
        public string consultarOrdenTransferencia(string Url, string jwtToken, string datosOrdenCon)
        {
            return Llamar(Url, "/api/private/business-bookings/detail-full", "POST", 0, null, null, jwtToken, datosOrdenCon);
        }

        [WebMethod]
        public string cancelarOrdenTransferencia(string Url, string jwtToken, string datosOrdenCan)
        {
            return Llamar(Url, "/api/private/business-bookings/cancel", "POST", 0, null, null, jwtToken, datosOrdenCan);
        }
    }
}
