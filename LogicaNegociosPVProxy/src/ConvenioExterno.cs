/*
 * Retrieves a client's agreement coverage from an external HTTP service and runs credit-sale calls
 * against it for a point of sale. The constructor loads three configuration tables for one
 * agreement id: methods, parameters and headers. Those tables shape every outbound request,
 * whether it is sent through the ws_pventa SOAP client or built here with RestSharp. Either
 * obtenerInformacion or obtenerInformacion1 must run first, because each stores the parsed reply
 * in DatosCliente and the token in shared fields; retornarCopago, retornarBeneficios,
 * validacionesServicio, ConvertirRecetaElectronica and obtenerDatosContrato only read that stored
 * reply. Sale verification, confirmation and cancellation reuse the same tables and token, and
 * json_final keeps the last raw reply or exception message so callers can inspect it.
 */
using LogicaNegociosPV.Proxy;
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using System.Net;
using Newtonsoft.Json;
using System.Data;
using System.Diagnostics;
using System.Xml;
using EstructuraConvenioExterno.Clases;
using System.ServiceModel;
using RestSharp.Serialization.Json;
using EstructuraRenvovel.Clases;
using EstructuraRecetaElectronica.GEN;

namespace LogicaNegociosPV.Proxy
{
    public class ConvenioExterno
    {
        /// <summary>
        /// Holds the outcome of the last call that sets it: ObtenerContrato, VerificarVenta,
        /// VerificarVenta1 and ConfirmarVenta1. On success it is the reply JSON after the quote
        /// rewriting, so strings use single quotes. On a parse failure it is the exception message,
        /// and on a short reply it is the raw content.
        /// </summary>
        public string json_final ;




        /// <summary>
        /// Base address for every RestClient built here; a method's path from dt_metodos becomes
        /// the request resource and an optional ":port" is appended to this text. AnularVenta
        /// overwrites it for the rest of the instance's life.
        /// </summary>
        public string urlServicio = "http://pruebas.servicios.convenio.example/";
        /// <summary>
        /// Set only by buscarTablas: true when the method table has at least one row named
        /// 'Validar'.
        /// </summary>
        public bool tieneValidar = false;
        #region atributos
        /// <summary>
        /// Built with null arguments so the parameterless constructor still has an instance; that
        /// constructor never calls buscarTablas, so the three configuration tables stay empty.
        /// </summary>
        private FacturacionPV facturaPV = new FacturacionPV(null, null);
        private string oficina = "0079";
        private string usuario = "<usuario>";
        private string clave = "<clave>";
        private string grant_type = "password";
        private string client_id = "<client_id>";
        /// <summary>
        /// Agreement id that keys every configuration lookup and is written into injected header
        /// rows; it stays 0 with the parameterless constructor.
        /// </summary>
        private int convenio = 0;
        /// <summary>
        /// Filled by obtenerToken and read by obtenerInformacion1 to build Authorization header
        /// rows; it starts as an empty instance, not null.
        /// </summary>
        private RespuestaAcceso RespuestaToken = new RespuestaAcceso();
        /// <summary>
        /// Filled by ObtenerItem and read by obtenerInformacion1 to build CodigoAplicacion header
        /// rows.
        /// </summary>
        private RespuestaItem RespuestaItem = new RespuestaItem();
        /// <summary>
        /// Parsed client data shared by the lookup methods below; they iterate DatosCliente.Datos,
        /// so a null reply or null Datos makes them throw.
        /// </summary>
        public RespuestaConvenio DatosCliente = new RespuestaConvenio();
        /// <summary>
        /// The three configuration tables are shared by all methods, which set
        /// DefaultView.RowFilter on them and copy the view with ToTable. Filter state therefore
        /// carries over between calls, but loops over Rows always see every row, because Rows
        /// ignores the view filter.
        /// </summary>
        DataTable dt_metodos = new DataTable();
        DataTable dt_parametros = new DataTable();
        DataTable dt_cabeceras = new DataTable();
        /// <summary>
        /// Set from the text after '|' in obtenerInformacion. ObtenerContrato, VerificarVenta1 and
        /// ConfirmarVenta1 send it as the Authorization header, and the SOAP sale calls receive it
        /// as an argument.
        /// </summary>
        public string token = "";
        /// <summary>
        /// One SOAP client per instance, created from the default endpoint configuration when the
        /// object is built.
        /// </summary>
        ws_pventa.ws_pventaSoapClient ws_ventaCon = new ws_pventa.ws_pventaSoapClient();
        #endregion

        #region constructores
        public ConvenioExterno() { }

        /// <summary>
        /// Loads the agreement's tables immediately, so tieneValidar and the method loops are ready
        /// once construction returns; the database work inside FacturacionPV runs on this call.
        /// </summary>
        public ConvenioExterno(string UbicacionLogicaNegocios, object Conexion, string oficina, int convenio)
        {
            facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
            this.oficina = oficina;
            this.convenio = convenio;
            buscarTablas();
        }
        #endregion

        #region main

        #region buscar datos
        /// <summary>
        /// Reloads all three tables from FacturacionPV for the current convenio and recomputes
        /// tieneValidar. Any header rows that obtenerInformacion1 added earlier are lost when this
        /// runs again.
        /// </summary>
        public void buscarTablas()
        {
            dt_metodos = facturaPV.buscarMetodosServicioExterno(convenio);
            dt_parametros = facturaPV.buscarParametrosServicioExterno(convenio);
            dt_cabeceras = facturaPV.buscarHeadersServicioExterno(convenio);
            try
            {
                // DataView filter expression: only rows whose method name equals 'Validar' stay in
                // the view, and ToTable copies them out.
                dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Validar'";
                DataTable metodoValidar = dt_metodos.DefaultView.ToTable();
                if (metodoValidar != null && metodoValidar.Rows.Count > 0)
                    tieneValidar = true;
                else
                    tieneValidar = false;
            }
            catch (Exception)
            {
                // Any failure while filtering, such as a missing column, counts as having no
                // 'Validar' method rather than propagating.
                tieneValidar = false;
                
            }
            // Clears the filter so later readers of dt_metodos.DefaultView see all methods.
            dt_metodos.DefaultView.RowFilter = "";
        }
        /// <summary>
        /// The SOAP service does the whole lookup and answers "json|token". For example "{...}|abc"
        /// gives DatosCliente from "{...}" and token "abc". The reply must contain at least one
        /// '|'; otherwise partes[1] throws.
        /// </summary>
        public RespuestaConvenio obtenerInformacion(string tipoDocumento, string documento)
        {
            string respuestaServicio = ws_ventaCon.obtenerDatosServicioExterno(tipoDocumento, documento, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, convenio);
            string[] partes = respuestaServicio.Split('|');
            DatosCliente = JsonConvert.DeserializeObject<RespuestaConvenio>(partes[0]);
            token = partes[1];
            return DatosCliente;
        }

        /// <summary>
        /// Does the lookup locally by walking the method rows in table order: 'Token' rows fetch or
        /// reuse a token, 'Item' rows fetch an item id, and 'Contrato' rows fetch the client data.
        /// Header rows injected by earlier rows are only picked up by later methods, so the Token
        /// and Item rows must come before the methods that need them. It returns null when there
        /// are no method rows or when anything throws. Without a Contrato row it returns whatever
        /// DatosCliente already held.
        /// </summary>
        public RespuestaConvenio obtenerInformacion1(string tipoDocumento, string documento)
        {
            try
            {
                if (dt_metodos != null && dt_metodos.Rows.Count > 0)
                {
                    for (int i = 0; i < dt_metodos.Rows.Count; i++)
                    {
                        string nombre_metodo = dt_metodos.Rows[i]["mse_nombre_metodo"].ToString();
                        int numeroMetodo = Convert.ToInt32(dt_metodos.Rows[i]["mse_id_metodo"].ToString());
                        if (nombre_metodo.Equals("Token"))
                        {
                            int idConvenio;
                            // The agreement id is read from the first header row; with no header
                            // rows this indexing throws and the method returns null. If parsing
                            // fails, TryParse leaves 0.
                            int.TryParse(dt_cabeceras.Rows[0]["cse_id_convenio"]?.ToString(), out idConvenio);
                            // Looks for a stored token for this agreement; when one exists, no
                            // token request is sent and the stored row supplies the header value.
                            DataTable tokenDT = facturaPV.EjecutarConsulta("Select * from [EasygestionEmpresarial].[gob].[tbl_TokenConvenioExterno] where tce_id_convenio=" + idConvenio);

                            // Empty branch: a stored token row means nothing is fetched here.
                            if (tokenDT != null && tokenDT.Rows.Count > 0)
                            {
                            }
                            else
                                obtenerToken(numeroMetodo, dt_metodos.Rows[i]["mse_url_metodo"].ToString(), dt_metodos.Rows[i]["mse_tipo_metodo"].ToString());



                            //llenar cabeceras con el token obtenido
                            if (!dt_metodos.Rows[i]["mse_tipo_respuesta"].ToString().Trim().Equals(""))
                            {
                                // mse_metodo_respuesta lists comma-separated method ids that need
                                // the token. For example "3,4" adds two Authorization rows with
                                // cse_id_metodo 3 and 4. A non-numeric entry makes Convert.ToInt32
                                // throw, which ends in a null return.
                                string[] metodos = dt_metodos.Rows[i]["mse_metodo_respuesta"].ToString().Trim().Split(',');
                                for (int j = 0; j < metodos.Length; j++)
                                {

                                    DataRow nuevaFila = dt_cabeceras.NewRow();
                                    nuevaFila["cse_id_convenio"] = convenio;
                                    nuevaFila["cse_id_metodo"] = Convert.ToInt32(metodos[j]);
                                    // Header ids continue from the current row count: with 5 rows
                                    // the first new header gets 6 and the next gets 7, because
                                    // each Add raises the count.
                                    nuevaFila["cse_id_cabecera"] = dt_cabeceras.Rows.Count + 1;
                                    nuevaFila["cse_nombre_cabecera"] = "Authorization";
                                    if (tokenDT != null && tokenDT.Rows.Count > 0)
                                    {
                                        // A blank stored token type falls back to the Bearer
                                        // scheme, giving "Bearer xyz"; otherwise the stored type
                                        // is used as the scheme prefix.
                                        if (tokenDT.Rows[0]["tce_tipo_token"].ToString().Equals(""))
                                            nuevaFila["cse_valor_cabecera"] = "Bearer " + tokenDT.Rows[0]["tce_token"]?.ToString();
                                        else
                                            nuevaFila["cse_valor_cabecera"] = tokenDT.Rows[0]["tce_tipo_token"]?.ToString() + " " + tokenDT.Rows[0]["tce_token"]?.ToString();

                                        dt_cabeceras.Rows.Add(nuevaFila);
                                    }
                                    else if (RespuestaToken != null)
                                    {
                                        // Same rule for a freshly fetched token. If obtenerToken
                                        // parsed nothing, the field still holds its initial
                                        // instance, and the header is built from whatever that
                                        // instance contains.
                                        if (RespuestaToken.token_type == null || RespuestaToken.token_type.Equals(""))
                                            nuevaFila["cse_valor_cabecera"] = "Bearer " + RespuestaToken.access_token;
                                        else
                                            nuevaFila["cse_valor_cabecera"] = RespuestaToken.token_type + " " + RespuestaToken.access_token;

                                        dt_cabeceras.Rows.Add(nuevaFila);
                                    }
                                }
                            }


                        }
                        else if (nombre_metodo.Equals("Item"))
                        {
                            // Fetches the item, then copies RespuestaItem.Datos.IdItem into a
                            // CodigoAplicacion header for each listed method id. Nothing is added
                            // when Datos is null.
                            ObtenerItem(numeroMetodo, dt_metodos.Rows[i]["mse_url_metodo"].ToString(), dt_metodos.Rows[i]["mse_tipo_metodo"].ToString());
                            if (!dt_metodos.Rows[i]["mse_tipo_respuesta"].ToString().Trim().Equals(""))
                            {
                                string[] metodos = dt_metodos.Rows[i]["mse_metodo_respuesta"].ToString().Trim().Split(',');
                                for (int j = 0; j < metodos.Length; j++)
                                {
                                    if (RespuestaItem != null)
                                    {
                                        DataRow nuevaFila = dt_cabeceras.NewRow();
                                        nuevaFila["cse_id_convenio"] = convenio;
                                        nuevaFila["cse_id_metodo"] = Convert.ToInt32(metodos[j]);
                                        nuevaFila["cse_id_cabecera"] = dt_cabeceras.Rows.Count + 1;
                                        nuevaFila["cse_nombre_cabecera"] = "CodigoAplicacion";
                                        if (RespuestaItem.Datos != null)
                                        {
                                            nuevaFila["cse_valor_cabecera"] = RespuestaItem.Datos.IdItem + "";
                                            dt_cabeceras.Rows.Add(nuevaFila);
                                        }
                                    }
                                }
                            }
                        }
                        else if (nombre_metodo.Equals("Contrato"))
                        {
                            // An empty mse_puerto leaves the base address as is; otherwise ":"
                            // plus the port is appended to urlServicio inside ObtenerContrato.
                            string puerto = "";
                            if (!dt_metodos.Rows[i]["mse_puerto"].ToString().Equals(""))
                                puerto = ":" + dt_metodos.Rows[i]["mse_puerto"].ToString();
                            // ObtenerContrato's result replaces DatosCliente even when it is null,
                            // so a failed contract call clears earlier data.
                            DatosCliente = ObtenerContrato(tipoDocumento, documento, numeroMetodo,
                                dt_metodos.Rows[i]["mse_url_metodo"].ToString(), dt_metodos.Rows[i]["mse_tipo_metodo"].ToString(), puerto);
                        }
                    }
                    return DatosCliente;
                }
                return null;
            }
            catch (Exception)
            {
                // Every exception, including network and parse errors, is swallowed and reported
                // only as a null result.
                return null;
            }
        }

        
        /// <summary>
        /// Requests a token with the configured headers and parameters for method numeroMetodo and
        /// stores the parsed reply in RespuestaToken. When the reply is 2 characters or shorter,
        /// RespuestaToken keeps its previous value.
        /// </summary>
        public void obtenerToken(int numeroMetodo, string urlMetodo, string tipoMetodo)
        {
            // Writes progress entries to the Windows event log under its own source. The source is
            // created in the Application log on first use, which needs administrative rights.
            EventLog log = new EventLog();
            if (!EventLog.SourceExists("PUNTOVENTA"))
            {
                EventLog.CreateEventSource(
                    "PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";

            log.WriteEntry("Entra a método obtener token", EventLogEntryType.Warning);

            // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
            // connection in the process, not just this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            JsonDeserializer deserial = new JsonDeserializer();

            // Filter such as "pse_id_metodo=3" keeps only this method's parameters. ToTable copies
            // them, so the loops below do not depend on later filter changes to the shared tables.
            dt_parametros.DefaultView.RowFilter = "pse_id_metodo=" + numeroMetodo;
            DataTable dt_parametrosLocal = dt_parametros.DefaultView.ToTable();
            dt_cabeceras.DefaultView.RowFilter = "cse_id_metodo=" + numeroMetodo;
            DataTable dt_cabecerasLocal = dt_cabeceras.DefaultView.ToTable();

            var client = new RestClient(urlServicio);
            deserial = new JsonDeserializer();
            // Starts as POST; only the exact strings "POST" and "GET" are recognized, so any other
            // value stays POST.
            RestRequest request = new RestRequest(urlMetodo, Method.POST);
            if (tipoMetodo.Equals("POST"))
                request = new RestRequest(urlMetodo, Method.POST);
            else if (tipoMetodo.Equals("GET"))
                request = new RestRequest(urlMetodo, Method.GET);
            request.RequestFormat = DataFormat.Xml;

            log.WriteEntry("LLena cabeceras", EventLogEntryType.Warning);
            for (int i = 0; i < dt_cabecerasLocal.Rows.Count; i++)
            {
                // Headers come from configuration only, including Authorization or
                // CodigoAplicacion rows that obtenerInformacion1 injected for this method id.
                request.AddHeader(dt_cabecerasLocal.Rows[i]["cse_nombre_cabecera"].ToString(), dt_cabecerasLocal.Rows[i]["cse_valor_cabecera"].ToString());
            }
            log.WriteEntry("Llena parámetros", EventLogEntryType.Warning);
            for (int i = 0; i < dt_parametrosLocal.Rows.Count; i++)
            {
                string tipo_parametro = dt_parametrosLocal.Rows[i]["pse_tipo_parametro"].ToString();
                // "body" parameters become the raw request body, and RestSharp uses the name as
                // the body's content type. Other parameters use the default kind, which goes to
                // the query string for GET or the form for POST.
                if (tipo_parametro.Equals("body"))
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString(), ParameterType.RequestBody);
                else
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString());
            }
            IRestResponse response = client.Execute(request);
            log.WriteEntry("obtuvo respuesta", EventLogEntryType.Warning);

            // Replies of length 2 or less, such as "{}", are ignored. Longer replies lose their
            // first and last characters and are re-wrapped in braces, which leaves an object
            // unchanged. For example {"accessToken":"x"} becomes {'accessToken':'x'} after the
            // quote swap, which Json.NET accepts, and then {'access_token':'x'} so it matches
            // RespuestaAcceso.
            if (response.Content.Length - 2 > 0)
            {
                log.WriteEntry("convierte respuesta", EventLogEntryType.Warning);
                response.Content = response.Content.Substring(1, response.Content.Length - 2);
                RespuestaAcceso respuesta = new RespuestaAcceso();
                string jsonResponse = "{" + response.Content.ToString() + "}";
                jsonResponse = jsonResponse.Replace("\"", "'");
                jsonResponse = jsonResponse.Replace("accessToken", "access_token");
                RespuestaToken = JsonConvert.DeserializeObject<RespuestaAcceso>(jsonResponse);
                log.WriteEntry("Devuelve token", EventLogEntryType.Warning);
            }
        }
        /// <summary>
        /// Same request pattern as obtenerToken, with no logging, TLS change or field renaming; the
        /// parsed reply replaces RespuestaItem only when the content is longer than 2 characters.
        /// </summary>
        public void ObtenerItem(int numeroMetodo, string urlMetodo, string tipoMetodo)
        {
            var deserial = new JsonDeserializer();

            dt_parametros.DefaultView.RowFilter = "pse_id_metodo=" + numeroMetodo;
            DataTable dt_parametrosLocal = dt_parametros.DefaultView.ToTable();
            dt_cabeceras.DefaultView.RowFilter = "cse_id_metodo=" + numeroMetodo;
            DataTable dt_cabecerasLocal = dt_cabeceras.DefaultView.ToTable();

            var client = new RestClient(urlServicio);
            deserial = new JsonDeserializer();
            RestRequest request = new RestRequest(urlMetodo, Method.POST);
            if (tipoMetodo.Equals("POST"))
                request = new RestRequest(urlMetodo, Method.POST);
            else if (tipoMetodo.Equals("GET"))
                request = new RestRequest(urlMetodo, Method.GET);
            request.RequestFormat = DataFormat.Xml;
            for (int i = 0; i < dt_cabecerasLocal.Rows.Count; i++)
            {
                request.AddHeader(dt_cabecerasLocal.Rows[i]["cse_nombre_cabecera"].ToString(), dt_cabecerasLocal.Rows[i]["cse_valor_cabecera"].ToString());
            }
            for (int i = 0; i < dt_parametrosLocal.Rows.Count; i++)
            {
                string tipo_parametro = dt_parametrosLocal.Rows[i]["pse_tipo_parametro"].ToString();
                if (tipo_parametro.Equals("body"))
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString(), ParameterType.RequestBody);
                else
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString());
            }
            IRestResponse response = client.Execute(request);

            // The same brace-stripping and quote-swapping rewrite as obtenerToken, applied before
            // parsing into RespuestaItem.
            if (response.Content.Length - 2 > 0)
            {
                response.Content = response.Content.Substring(1, response.Content.Length - 2);
                string jsonResponse = "{" + response.Content.ToString() + "}";
                jsonResponse = jsonResponse.Replace("\"", "'");
                RespuestaItem = JsonConvert.DeserializeObject<RespuestaItem>(jsonResponse);
            }
        }

        /// <summary>
        /// Fetches the client's contract data. The reply is parsed into DatosCliente and returned,
        /// or null is returned when the reply is too short or does not parse; json_final records
        /// which case happened.
        /// </summary>
        public RespuestaConvenio ObtenerContrato(string tipoDocumento, string documento, int numeroMetodo, string urlMetodo, string tipoMetodo, string puerto)
        {
            EventLog log = new EventLog();
            if (!EventLog.SourceExists("PUNTOVENTA"))
            {
                EventLog.CreateEventSource(
                    "PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";

            log.WriteEntry("Entra a método obtener contrato", EventLogEntryType.Warning);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Fills URL placeholders. For example "clientes/@tipoDocumento/@documento" with
            // tipoDocumento "C" and documento "0912" becomes "clientes/C/0912". Replacing
            // @documento first does not disturb @tipoDocumento, because Replace is case-sensitive.
            urlMetodo = urlMetodo.Replace("@documento", documento);
            urlMetodo = urlMetodo.Replace("@tipoDocumento", tipoDocumento);
            JsonDeserializer deserial = new JsonDeserializer();

            dt_parametros.DefaultView.RowFilter = "pse_id_metodo=" + numeroMetodo;
            DataTable dt_parametrosLocal = dt_parametros.DefaultView.ToTable();
            dt_cabeceras.DefaultView.RowFilter = "cse_id_metodo=" + numeroMetodo;
            DataTable dt_cabecerasLocal = dt_cabeceras.DefaultView.ToTable();

            var client = new RestClient(urlServicio + puerto);
            deserial = new JsonDeserializer();
            // Starts from an empty request, so a tipoMetodo other than "POST" or "GET" leaves no
            // resource set and RestSharp's default method in use.
            RestRequest request = new RestRequest();
            if (tipoMetodo.Equals("POST"))
                request = new RestRequest(urlMetodo, Method.POST);
            else if (tipoMetodo.Equals("GET"))
                request = new RestRequest(urlMetodo, Method.GET);
            log.WriteEntry("Llena cabeceras contrato", EventLogEntryType.Warning);
            // The token field is sent as-is as Authorization, with no scheme added, before the
            // configured headers for this method.
            request.AddHeader("Authorization", token);
            for (int i = 0; i < dt_cabecerasLocal.Rows.Count; i++)
            {
                request.AddHeader(dt_cabecerasLocal.Rows[i]["cse_nombre_cabecera"].ToString(), dt_cabecerasLocal.Rows[i]["cse_valor_cabecera"].ToString());
            }

            log.WriteEntry("Llena parametros contrato", EventLogEntryType.Warning);
            for (int i = 0; i < dt_parametrosLocal.Rows.Count; i++)
            {
                string tipo_parametro = dt_parametrosLocal.Rows[i]["pse_tipo_parametro"].ToString();
                if (tipo_parametro.Equals("body"))
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString(), ParameterType.RequestBody);
                else
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString());
            }
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);

            log.WriteEntry("Consultó datos contrato", EventLogEntryType.Warning);
            // The full reply body is written both to the console and to the event log.
            log.WriteEntry("Respuesta servicio - " + response.Content, EventLogEntryType.Warning);
            if (response.Content.Length - 2 > 0)
            {
                log.WriteEntry("Entra a convertir contrato", EventLogEntryType.Warning);
                // Same rewrite as obtenerToken: strip the outer characters, re-wrap in braces, and
                // turn double quotes into single quotes before parsing.
                response.Content = response.Content.Substring(1, response.Content.Length - 2);
                string jsonResponse = "{" + response.Content.ToString() + "}";
                jsonResponse = jsonResponse.Replace("\"", "'");
                log.WriteEntry("json_response_consulta - " + jsonResponse, EventLogEntryType.Warning);
                try
                {
                    DatosCliente = JsonConvert.DeserializeObject<RespuestaConvenio>(jsonResponse);
                    json_final = jsonResponse;
                    return DatosCliente;
                }
                catch (Exception ex)
                {
                    // On a parse failure the message replaces json_final and the caller gets null;
                    // DatosCliente keeps its previous value here.
                    json_final = ex.Message.ToString();
                    log.WriteEntry("json_final - " + ex.Message.ToString(), EventLogEntryType.Warning);
                    return null;
                }
            }
            else
            {
                // A reply of 2 characters or fewer is kept raw in json_final and reported as null.
                json_final = response.Content.ToString();
                return null;
            }

        }
        #endregion

        #region Venta Credito
        /// <summary>
        /// Delegates the whole coverage check to the SOAP service. It passes the products,
        /// diagnoses, the configuration tables, the delivery article list from FacturacionPV, the
        /// token and the plan, then parses the returned JSON into RespuestaCredito. A parse failure
        /// returns null with the message in json_final.
        /// </summary>
        public EstructuraConvenioExterno.Clases.RespuestaCredito VerificarVenta(DataTable dt_productos, DataTable dt_diagnosticos, int numero_convenio, int codigoContrato, int numeroPersona, string CodigoPlan)
        {
            EventLog log = new EventLog();
            if (!EventLog.SourceExists("PUNTOVENTA"))
            {
                EventLog.CreateEventSource(
                    "PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";

            log.WriteEntry("Entra a método verificar venta", EventLogEntryType.Warning);

            DataTable productosDelivery = facturaPV.obtenerArticulosDelivery();
            string jsonResponse = ws_ventaCon.VerificarVenta(dt_productos, dt_diagnosticos, numero_convenio, codigoContrato, numeroPersona, dt_metodos, productosDelivery, dt_parametros, dt_cabeceras, urlServicio, token, CodigoPlan);
            try
            {
                RespuestaCredito respuesta = JsonConvert.DeserializeObject<RespuestaCredito>(jsonResponse);
                json_final = jsonResponse;
                return respuesta;
            }
            catch (Exception ex)
            {
                json_final = ex.Message.ToString();
                log.WriteEntry("json_final - " + ex.Message.ToString(), EventLogEntryType.Warning);
                return null;
            }

        }
        #endregion
        /// <summary>
        /// Confirms a credit sale through the SOAP service after dropping delivery articles from
        /// the medicine list, and returns the reply with single quotes turned back into double
        /// quotes.
        /// </summary>
        public string ConfirmarVenta(IngresoCredito envioCredito)
        {
            DataTable productosDelivery = facturaPV.obtenerArticulosDelivery();
            // Each pass over a delivery row removes at most the first medicine whose code is in
            // the delivery list. For example, with 3 delivery rows and medicines A (delivery), B
            // and C (delivery), pass 1 removes A, pass 2 removes C and pass 3 removes nothing. The
            // break right after Remove ends the enumeration so the modified list is not enumerated
            // further.
            for (int i = 0; i < productosDelivery.Rows.Count; i++)
            {
                foreach (var medLocal in envioCredito.Medicamentos)
                {
                    // The filter quotes the product code as a string literal in the DataView
                    // expression.
                    productosDelivery.DefaultView.RowFilter = "ard_codigo='" + medLocal.CodigoProducto + "'";
                    DataTable productosDeliveryLocal = productosDelivery.DefaultView.ToTable();
                    if (productosDeliveryLocal != null && productosDeliveryLocal.Rows.Count > 0)
                    {
                        envioCredito.Medicamentos.Remove(medLocal);
                        break;
                    }
                }
            }


            string json_request = JsonConvert.SerializeObject(envioCredito);
            string jsonResponse = ws_ventaCon.ConfirmarVenta(json_request, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token);
            return jsonResponse.Replace("'", "\"");
        }
        /// <summary>
        /// Cancels a credit sale through the SOAP service. The service address is first replaced by
        /// cre_url_wservices from the first electronic-prescription row for this agreement, and
        /// that new address stays in urlServicio for later calls. With no row, Rows[0] throws.
        /// </summary>
        public string AnularVenta(Anulacion envioCredito)
        {
            string json_request = JsonConvert.SerializeObject(envioCredito);
            DataTable tablaReceta = facturaPV.BuscarRecetaElectronica(convenio + "");
            urlServicio = tablaReceta.Rows[0]["cre_url_wservices"].ToString();

            string jsonResponse = ws_ventaCon.AnularVenta(json_request, dt_metodos, dt_parametros, dt_cabeceras, urlServicio, token);
            return jsonResponse.Replace("'", "\"");
        }

        /// <summary>
        /// Local REST version of VerificarVenta. It takes the first 'Validar' method row and throws
        /// if there is none. It builds an EnvioCobertura from the products and diagnoses and parses
        /// the reply into RespuestaCredito. The 'Validar' filter stays on dt_metodos.DefaultView
        /// afterwards.
        /// </summary>
        public EstructuraConvenioExterno.Clases.RespuestaCredito VerificarVenta1(DataTable dt_productos, DataTable dt_diagnosticos, int numero_convenio, int codigoContrato, int numeroPersona)
        {
            EventLog log = new EventLog();
            if (!EventLog.SourceExists("PUNTOVENTA"))
            {
                EventLog.CreateEventSource(
                    "PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";

            log.WriteEntry("Entra a método verificar venta", EventLogEntryType.Warning);
            RespuestaCredito respuestaCredito = new RespuestaCredito();
            int numeroMetodo;
            string urlMetodo, tipoMetodo;
            string puerto = "";
            dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Validar'";
            DataTable metodoValidar = dt_metodos.DefaultView.ToTable();
            urlMetodo = metodoValidar.Rows[0]["mse_url_metodo"].ToString();
            tipoMetodo = metodoValidar.Rows[0]["mse_tipo_metodo"].ToString();
            numeroMetodo = Convert.ToInt32(metodoValidar.Rows[0]["mse_id_metodo"].ToString());
            if (!metodoValidar.Rows[0]["mse_puerto"].ToString().Equals(""))
                puerto = ":" + metodoValidar.Rows[0]["mse_puerto"].ToString();

            DataTable productosDelivery = facturaPV.obtenerArticulosDelivery();
            log.WriteEntry("llenó datos método", EventLogEntryType.Warning);
            EnvioCobertura envioCobertura = new EnvioCobertura();
            List<Medicamento> medicamentos = new List<Medicamento>();
            List<Diagnostico> diagnosticos = new List<Diagnostico>();

            // Products whose codigo appears in the delivery article list are skipped through the
            // empty branch. Every other product becomes a Medicamento with its code and
            // description.
            for (int i = 0; i < dt_productos.Rows.Count; i++)
            {
                //revisar si en los productos no hay artículos de delivery
                productosDelivery.DefaultView.RowFilter = "ard_codigo='" + dt_productos.Rows[i]["codigo"].ToString() + "'";
                DataTable productosDeliveryLocal = productosDelivery.DefaultView.ToTable();
                if (productosDeliveryLocal != null && productosDeliveryLocal.Rows.Count > 0)
                {

                }
                else
                {
                    Medicamento medLocal = new Medicamento();
                    medLocal.CodigoProducto = dt_productos.Rows[i]["codigo"].ToString();
                    medLocal.DescripcionProducto = dt_productos.Rows[i]["descripcion"].ToString();
                    medicamentos.Add(medLocal);
                }
            }
            // Every diagnosis row is sent, without filtering.
            for (int i = 0; i < dt_diagnosticos.Rows.Count; i++)
            {

                Diagnostico diagLocal = new Diagnostico();
                diagLocal.CodigoDiagnostico = dt_diagnosticos.Rows[i]["diag_codigo"].ToString();
                diagLocal.DescripcionDiagnostico = dt_diagnosticos.Rows[i]["diag_nombre_diagnostico"].ToString();
                diagnosticos.Add(diagLocal);

            }
            envioCobertura.Medicamento = medicamentos;
            envioCobertura.Diagnostico = diagnosticos;
            envioCobertura.NumeroConvenio = numero_convenio;
            envioCobertura.NumeroPersonaBeneficiario = numeroPersona;
            envioCobertura.CodigoContrato = codigoContrato;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string json_request = "";
            JsonDeserializer deserial = new JsonDeserializer();

            dt_parametros.DefaultView.RowFilter = "pse_id_metodo=" + numeroMetodo;
            DataTable dt_parametrosLocal = dt_parametros.DefaultView.ToTable();
            dt_cabeceras.DefaultView.RowFilter = "cse_id_metodo=" + numeroMetodo;
            DataTable dt_cabecerasLocal = dt_cabeceras.DefaultView.ToTable();

            var client = new RestClient(urlServicio + puerto);
            deserial = new JsonDeserializer();
            RestRequest request = new RestRequest();
            if (tipoMetodo.Equals("POST"))
                request = new RestRequest(urlMetodo, Method.POST);
            else if (tipoMetodo.Equals("GET"))
                request = new RestRequest(urlMetodo, Method.GET);
            log.WriteEntry("Llena cabeceras contrato", EventLogEntryType.Warning);
            // As in ObtenerContrato, the raw token goes first, then this method's configured
            // headers and parameters.
            request.AddHeader("Authorization", token);
            for (int i = 0; i < dt_cabecerasLocal.Rows.Count; i++)
            {
                request.AddHeader(dt_cabecerasLocal.Rows[i]["cse_nombre_cabecera"].ToString(), dt_cabecerasLocal.Rows[i]["cse_valor_cabecera"].ToString());
            }

            log.WriteEntry("Llena parametros contrato", EventLogEntryType.Warning);
            for (int i = 0; i < dt_parametrosLocal.Rows.Count; i++)
            {
                string tipo_parametro = dt_parametrosLocal.Rows[i]["pse_tipo_parametro"].ToString();
                if (tipo_parametro.Equals("body"))
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString(), ParameterType.RequestBody);
                else
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString());
            }
            json_request = JsonConvert.SerializeObject(envioCobertura);
            // The serialized coverage request is added as a JSON body after any configured
            // parameters.
            request.AddParameter("application/json", json_request, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);

            log.WriteEntry("Consultó datos contrato", EventLogEntryType.Warning);
            log.WriteEntry("Respuesta servicio - " + response.Content, EventLogEntryType.Warning);
            // Same reply rewrite and failure handling as ObtenerContrato, but the result is a
            // RespuestaCredito and DatosCliente is untouched.
            if (response.Content.Length - 2 > 0)
            {
                log.WriteEntry("Entra a convertir contrato", EventLogEntryType.Warning);
                response.Content = response.Content.Substring(1, response.Content.Length - 2);
                string jsonResponse = "{" + response.Content.ToString() + "}";
                jsonResponse = jsonResponse.Replace("\"", "'");
                log.WriteEntry("json_response_consulta - " + jsonResponse, EventLogEntryType.Warning);
                try
                {
                    RespuestaCredito respuesta = JsonConvert.DeserializeObject<RespuestaCredito>(jsonResponse);
                    json_final = jsonResponse;
                    return respuesta;
                }
                catch (Exception ex)
                {
                    json_final = ex.Message.ToString();
                    log.WriteEntry("json_final - " + ex.Message.ToString(), EventLogEntryType.Warning);
                    return null;
                }
            }
            else
            {
                json_final = response.Content.ToString();
                return null;
            }

        }
        /// <summary>
        /// Local REST version of ConfirmarVenta, using the first 'Confirmar' method row, and it
        /// throws if there is none. Unlike ConfirmarVenta, it sends the medicines unchanged. It
        /// returns a pipe-separated status string, or null when the reply is too short or cannot be
        /// handled.
        /// </summary>
        public string ConfirmarVenta1(IngresoCredito envioCredito)
        {
            EventLog log = new EventLog();
            if (!EventLog.SourceExists("PUNTOVENTA"))
            {
                EventLog.CreateEventSource(
                    "PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";

            log.WriteEntry("Entra a método verificar venta", EventLogEntryType.Warning);
            string resultado = null;
            RespuestaCreditoID respuestaCredito = new RespuestaCreditoID();
            int numeroMetodo;
            string urlMetodo, tipoMetodo;
            string puerto = "";
            dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Confirmar'";
            DataTable metodoValidar = dt_metodos.DefaultView.ToTable();
            urlMetodo = metodoValidar.Rows[0]["mse_url_metodo"].ToString();
            tipoMetodo = metodoValidar.Rows[0]["mse_tipo_metodo"].ToString();
            numeroMetodo = Convert.ToInt32(metodoValidar.Rows[0]["mse_id_metodo"].ToString());
            if (!metodoValidar.Rows[0]["mse_puerto"].ToString().Equals(""))
                puerto = ":" + metodoValidar.Rows[0]["mse_puerto"].ToString();
            log.WriteEntry("llenó datos método", EventLogEntryType.Warning);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string json_request = "";
            JsonDeserializer deserial = new JsonDeserializer();

            dt_parametros.DefaultView.RowFilter = "pse_id_metodo=" + numeroMetodo;
            DataTable dt_parametrosLocal = dt_parametros.DefaultView.ToTable();
            dt_cabeceras.DefaultView.RowFilter = "cse_id_metodo=" + numeroMetodo;
            DataTable dt_cabecerasLocal = dt_cabeceras.DefaultView.ToTable();

            var client = new RestClient(urlServicio + puerto);
            deserial = new JsonDeserializer();
            RestRequest request = new RestRequest();
            if (tipoMetodo.Equals("POST"))
                request = new RestRequest(urlMetodo, Method.POST);
            else if (tipoMetodo.Equals("GET"))
                request = new RestRequest(urlMetodo, Method.GET);
            log.WriteEntry("Llena cabeceras contrato", EventLogEntryType.Warning);
            request.AddHeader("Authorization", token);
            for (int i = 0; i < dt_cabecerasLocal.Rows.Count; i++)
            {
                request.AddHeader(dt_cabecerasLocal.Rows[i]["cse_nombre_cabecera"].ToString(), dt_cabecerasLocal.Rows[i]["cse_valor_cabecera"].ToString());
            }

            log.WriteEntry("Llena parametros contrato", EventLogEntryType.Warning);
            for (int i = 0; i < dt_parametrosLocal.Rows.Count; i++)
            {
                string tipo_parametro = dt_parametrosLocal.Rows[i]["pse_tipo_parametro"].ToString();
                if (tipo_parametro.Equals("body"))
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString(), ParameterType.RequestBody);
                else
                    request.AddParameter(dt_parametrosLocal.Rows[i]["pse_nombre_parametro"].ToString(), dt_parametrosLocal.Rows[i]["pse_valor_parametro"].ToString());
            }
            json_request = JsonConvert.SerializeObject(envioCredito);
            request.AddParameter("application/json", json_request, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);

            log.WriteEntry("Consultó datos contrato", EventLogEntryType.Warning);
            log.WriteEntry("Respuesta servicio - " + response.Content, EventLogEntryType.Warning);
            if (response.Content.Length - 2 > 0)
            {
                log.WriteEntry("Entra a convertir contrato", EventLogEntryType.Warning);
                response.Content = response.Content.Substring(1, response.Content.Length - 2);
                string jsonResponse = "{" + response.Content.ToString() + "}";
                jsonResponse = jsonResponse.Replace("\"", "'");
                log.WriteEntry("json_response_consulta - " + jsonResponse, EventLogEntryType.Warning);
                try
                {
                    RespuestaCreditoID respuesta = JsonConvert.DeserializeObject<RespuestaCreditoID>(jsonResponse);
                    json_final = jsonResponse;
                    // Result formats: "OK|request|reply|IdCredito" when Estado is "OK" and
                    // autorizacion is "1"; "ERROR|Mensaje" when authorization is refused; "ERROR|"
                    // plus the joined Mensajes otherwise. The reply part is the single-quoted
                    // JSON.
                    if (respuesta.Estado.Equals("OK"))
                    {
                        if (respuesta.Datos.autorizacion.Equals("1"))
                            resultado = "OK|" + json_request + "|" + json_final + "|" + respuesta.Datos.IdCredito;
                        else
                            resultado = "ERROR|" + respuesta.Datos.Mensaje;
                    }
                    else
                    {
                        // Joins messages with ", " and trims the last separator. For example
                        // ["a","b"] gives "a, b, " and then "a, b". An empty Mensajes list makes
                        // Substring throw, which the catch turns into null with the message in
                        // json_final.
                        string errores = "";
                        foreach (var respondeItem in respuesta.Mensajes)
                        {
                            errores += respondeItem + ", ";
                        }
                        errores = errores.Substring(0, errores.Length - 2);
                        resultado = "ERROR|" + errores;
                    }
                }
                catch (Exception ex)
                {
                    json_final = ex.Message.ToString();
                    log.WriteEntry("json_final - " + ex.Message.ToString(), EventLogEntryType.Warning);
                    return null;
                }
            }
            else
            {
                json_final = response.Content.ToString();
                return null;
            }



            return resultado;
        }

        #endregion
        /// <summary>
        /// Walks DatosCliente to the entry for the plan, then to the beneficiary with the given
        /// document, then through that beneficiary's benefits in order. A credit benefit whose name
        /// contains tipo returns 100 minus its value; for example Valor 80 gives "20". Credit
        /// benefits that do not match are skipped. The first non-credit benefit reached returns an
        /// error built from the beneficiary's observations, or from the plan's observations when
        /// those are empty. If nothing decides the result, it returns "100".
        /// </summary>
        public string retornarCopago(string numeroDocumento, string tipo, string plan)
        {
            string copago = "";
            foreach (var datos in DatosCliente.Datos)
            {
                if (datos.CodigoPlan.Equals(plan))
                {

                    foreach (var beneficiario in datos.Beneficiarios)
                    {
                        if (beneficiario.NumeroDocumento.Equals(numeroDocumento))
                        {
                            if (beneficiario.BeneficiosPlan.Count > 0)
                            {
                                foreach (var beneficio in beneficiario.BeneficiosPlan)
                                {
                                    if (beneficio.Credito)
                                    {
                                        if (beneficio.Nombre.Contains(tipo))
                                        {
                                            copago = beneficio.Valor.ToString();
                                            copago = (100 - Convert.ToDouble(copago)) + "";
                                            return copago;
                                        }
                                    }
                                    else
                                    {
                                        if (!beneficiario.Observaciones.Equals(""))
                                        {
                                            return "Error: RenvaVio - " + beneficiario.Observaciones;
                                        }
                                        return "Error: RenvaVio - " + datos.Observaciones;
                                    }
                                }
                            }
                            else
                            {
                                // Reads a configured message from the general table lookup; its
                                // first row's description is appended to the no-coverage error, or
                                // nothing is appended when there are no rows.
                                DataTable mensajesRenvavio = facturaPV.Obtener_tbl_tablas("RENVAVIO", "MENSAJE");
                                string mensaje = "";
                                if (mensajesRenvavio.Rows.Count > 0)
                                    mensaje = mensajesRenvavio.Rows[0]["tx_descripcion"].ToString();
                                return "Error: El plan seleccionado no tiene cobertura. Favor seleccionar otro plan del listado disponible o " + mensaje;
                            }
                        }
                    }
                }

            }
            return "100";
        }
        /// <summary>
        /// Returns the benefit list of the first beneficiary in a matching plan whose document
        /// matches. It returns null when that list is empty or nothing matches, and stops at the
        /// first matching beneficiary even if its list is empty.
        /// </summary>
        public List<BeneficioPlan> retornarBeneficios(string numeroDocumento, string plan, string convenio)
        {
            foreach (var datos in DatosCliente.Datos)
            {
                if (datos.CodigoPlan.Equals(plan))
                {
                    foreach (var beneficiario in datos.Beneficiarios)
                    {
                        if (beneficiario.NumeroDocumento.Equals(numeroDocumento))
                        {
                            if (beneficiario.BeneficiosPlan.Count > 0)
                            {
                                return beneficiario.BeneficiosPlan;
                            }
                            return null;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns an error with a configured message when any DatosCliente entry for the plan is
        /// marked delinquent (EsMoroso), and "OK" otherwise, including when no entry has that plan.
        /// </summary>
        public string validacionesServicio(string plan)
        {
            foreach (var datos in DatosCliente.Datos)
            {
                if (datos.CodigoPlan.Equals(plan))
                {
                    if (datos.EsMoroso)
                    {
                        DataTable mensajesRenvavio = facturaPV.Obtener_tbl_tablas("RENVAVIO", "MENSAJE");
                        string mensaje = "";
                        if (mensajesRenvavio.Rows.Count > 0)
                            mensaje = mensajesRenvavio.Rows[0]["tx_descripcion"].ToString();
                        return "Error: Cliente no puede acceder a financiamiento. " + mensaje;
                    }

                }

            }
            return "OK";
        }

        /// <summary>
        /// Maps DatosCliente into the electronic-prescription structure: one RecetaTitular per
        /// contract entry, each with its beneficiaries as dependents. Entries whose Producto
        /// appears in the configured exclusion text are left out.
        /// </summary>
        public RecetaGen ConvertirRecetaElectronica()
        {
            DataTable planExcluidosReceta = facturaPV.Obtener_tbl_tablas("RENVAVIO", "PLANOMI");
            string planesExcluidos = "";
            if (planExcluidosReceta != null && planExcluidosReceta.Rows.Count > 0)
            {
                // Only the first row's description is used; Contains is a substring test on that
                // text, and entries with a null Producto are never excluded.
                planesExcluidos = planExcluidosReceta.Rows[0]["tx_descripcion"].ToString();
            }
            RecetaGen recetaGen = new RecetaGen();
            List<RecetaTitular> listRecetaTitular = new List<RecetaTitular>();
            foreach (var dato in DatosCliente.Datos)
            {
                if (dato.Producto == null || !planesExcluidos.Contains(dato.Producto))
                {
                    RecetaTitular recetaTitular = new RecetaTitular();
                    recetaTitular.ti_tipoident = dato.Titular.TipoDocumento;
                    recetaTitular.ti_cedula = dato.Titular.NumeroDocumento;
                    recetaTitular.ti_estado = dato.Estado;
                    recetaTitular.ti_autnumcont = dato.Codigo;
                    recetaTitular.ti_codplan = dato.CodigoPlan;
                    recetaTitular.ti_autcodigo = dato.Titular.Numero;
                    // With a product, the plan name becomes "Producto-Numero", for example
                    // "P1-1234"; without one, the service's plan name is used.
                    if (dato.Producto == null)
                        recetaTitular.ti_nomplan = dato.NombrePlan;
                    else
                        recetaTitular.ti_nomplan = dato.Producto + "-" + dato.Numero + "";
                    
                    //Llenar Dependiente
                    List<RecetaDependiente> listRecetaDependiente = new List<RecetaDependiente>();
                    foreach (var dependiente in dato.Beneficiarios)
                    {
                        RecetaDependiente recetaDependiente = new RecetaDependiente();
                        recetaDependiente.de_tipoident = dependiente.TipoDocumento;
                        recetaDependiente.de_cedula = dependiente.NumeroDocumento;
                        recetaDependiente.de_nombre = dependiente.Nombres + " " + dependiente.Apellidos;
                        // The reply carries no mail or phone for dependents, so they are sent
                        // blank.
                        recetaDependiente.de_mail = "";
                        recetaDependiente.de_telefono = "";
                        recetaDependiente.de_tipo = dependiente.RelacionDependiente;
                        recetaDependiente.de_autcodigo = dependiente.NumeroPersona + "";
                        listRecetaDependiente.Add(recetaDependiente);
                    }
                    recetaTitular.rec_dependiente = listRecetaDependiente;
                    listRecetaTitular.Add(recetaTitular);
                }
            }

            // The titular list is attached and status set to true only when the reply's Estado is
            // "OK". Otherwise the built list is discarded, and status is written on the
            // RecetaGen's existing result object.
            if (DatosCliente.Estado.Equals("OK"))
            {
                recetaGen.rec_titular = listRecetaTitular;
                recetaGen.result = new Result()
                {
                    status = true
                };
            }
            else
            {
                recetaGen.result.status = false;
            }

            return recetaGen;
        }
        /// <summary>
        /// Returns a table with the schema of the contract-information table holding at most one
        /// row, filled from the first matching plan and beneficiary. With no match it returns the
        /// table empty.
        /// </summary>
        public DataTable obtenerDatosContrato(string numeroDocumento, string plan)
        {
            // top(0) fetches no rows, only the column layout, so NewRow below gets the right
            // columns.
            DataTable tablaInformacionCredito = facturaPV.EjecutarConsulta("select top(0) * from [EasyGestionEmpresarial].[conve].[tbl_InformacionContratoConvenio]");
            DataRow nuevaFila = tablaInformacionCredito.NewRow();
            foreach (var datos in DatosCliente.Datos)
            {
                if (datos.CodigoPlan.Equals(plan))
                {
                    foreach (var beneficiario in datos.Beneficiarios)
                    {
                        if (beneficiario.NumeroDocumento.Equals(numeroDocumento))
                        {
                            try
                            {
                                // The invoice series is fixed to "1". "S/P" stands in for a
                                // missing product, and the agreement's contract Numero goes into
                                // icc_contrato.
                                nuevaFila["icc_serie_factura"] = "1";
                                nuevaFila["icc_id_titular"] = datos.Titular.NumeroDocumento;
                                nuevaFila["icc_nombre_titular"] = datos.Titular.Nombres + " " + datos.Titular.Apellidos;
                                if (datos.Producto == null)
                                    nuevaFila["icc_producto_plan"] = "S/P";
                                else
                                    nuevaFila["icc_producto_plan"] = datos.Producto;
                                nuevaFila["icc_contrato"] = datos.Numero;
                                nuevaFila["icc_cedula_cliente"] = numeroDocumento;
                                nuevaFila["icc_numero_persona"] = beneficiario.NumeroPersona;


                                tablaInformacionCredito.Rows.Add(nuevaFila);
                                // The break stops scanning further beneficiaries of this plan once
                                // the row is added.
                                break;
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
            return tablaInformacionCredito;
        }
    }

}
