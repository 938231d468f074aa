/*
 * Sends order cancellations and invoice confirmations as hand-built JSON posted over REST, then
 * records each request body and raw reply in a tracking table. anulacionPedido and
 * ConfirmarFacturaPedido put string values through TextoJson, post to the URL they receive, and
 * pass body and reply to GuardarLog. GuardarLog saves through the FacturacionPV object made in the
 * constructor and sets two of its properties each time, so those values stay on that shared object
 * between calls. Only the cancellation reply is parsed; the confirmation reply is only logged.
 */
using EstructuraConvenioExterno;
using Farma_Convenio;
using LogicaNegociosPV;
using LogicaNegociosPV.Proxy;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Data;
using System.Linq;
using System.Net;

namespace LogicaNegociosPV.Proxy
{
    public class CanalDigital
    {
        /// <summary>
        /// Created once per instance in the constructor and reused by every GuardarLog call;
        /// GuardarLog changes SD_esPedido and sd_ipServidorF on it, and those values remain for
        /// later calls.
        /// </summary>
        private FacturacionPV facturaPV;
        /// <summary>
        /// Neither method in this class reads this field; both post to the URL argument they
        /// receive.
        /// </summary>
        public String Url = "https://renvovel-test.com";
        public CanalDigital()
        {
            facturaPV = new FacturacionPV("Web", null);
        }
        /// <summary>
        /// Returns the mensaje text of the reply, or the cleaned reply text when it cannot be
        /// parsed, or null when the reply body has two characters or fewer. The body carries fecha
        /// reformatted, while the log gets the fecha text as passed in.
        /// </summary>
        public string anulacionPedido(string codPedido, int idAnula, string motivoAnula, string fecha, string URL, string oficina, string numPedido, string ip_server, string codigo_interno, string observacionAnula)
        {
            String r = "OK";
            // DateTime.Parse and ToShortDateString both follow the current culture, so day and
            // month order can differ between machines; a fecha that cannot be parsed throws here,
            // before anything is sent or logged.
            String fechaAnulacion = DateTime.Parse(fecha).ToShortDateString();

            // String values go through TextoJson, so quotes and backslashes inside them are
            // escaped; idAnula is written as a bare number and pedidoAnulado is always the JSON
            // literal true.
            String cuerpo = "{\n  \"codigoPedido\": " + TextoJson(codPedido) + ",\n  \"fechaAnulacion\": " + TextoJson(fechaAnulacion) + ",\n  \"motivoAnulacion\": " + TextoJson(motivoAnula) + ",\n  \"observacionesAnulacion\": " + TextoJson(observacionAnula) + ",\n  \"idMotivoAnulacion\": " + idAnula.ToString() + ",\n \"pedidoAnulado\":true \n}";
            var client = new RestClient(URL);

            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.RequestFormat = DataFormat.Json;

            // ServicePointManager is static, so this callback applies to every HTTPS connection
            // made afterwards in the process, not only this request; it accepts a server
            // certificate only when the TLS check reported no policy errors.
            ServicePointManager.ServerCertificateValidationCallback =
               delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                        System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
               { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };

            request.AddBody(cuerpo);
            var responses = client.Execute(request);
            try
            {
                // numPedido is stored in the serie_factura column and codigo_interno in the
                // codigo_pedido column; this extra try/catch keeps a logging failure from stopping
                // the reply handling below.
                GuardarLog(numPedido, cuerpo, responses.Content, oficina, "", ip_server, codigo_interno, fecha, "ANULACION");
            }
            catch
            {

            }

            string mensaje, resul;
            // The reply is expected as a quoted string wrapping an object; the test needs at least
            // three characters, so an empty body or just two quotes gives null.
            if (responses.Content.Length - 2 > 0)
            {
                responses.Content = responses.Content.Substring(1, responses.Content.Length - 2); //ELIMINAR PRIMERAS Y ULTIMAS COMILLAS
                resul = responses.Content.ToString();
                // Example: after the outer quotes are removed the text is
                // {\"mensaje\":\"Anulado\"}; turning double quotes into apostrophes and then
                // dropping backslashes leaves {'mensaje':'Anulado'}, which Json.NET reads because
                // it accepts single-quoted names and strings.
                resul = resul.Replace("\"", "'");
                resul = resul.Replace("\\", "");
                try
                {
                    RespuestaAnularPedido jsonResul = Newtonsoft.Json.JsonConvert.DeserializeObject<RespuestaAnularPedido>(resul);
                    mensaje = jsonResul.mensaje;
                }
                catch (Exception exerr)
                {
                    // A parse failure returns the cleaned text itself, so the caller gets a string
                    // in both cases.
                    mensaje = resul;
                }

            }
            else
            {
                mensaje = null;
            }

            return mensaje;

        }
        /// <summary>
        /// Posts the invoice in row 0 of dtMaestroFact with one detalleFactura entry per row of
        /// dtDetalleFact, logs body and reply, and returns "OK" whenever it finishes without an
        /// exception; the reply content is not inspected.
        /// </summary>
        public string ConfirmarFacturaPedido(string cod_pedido, DataTable dtMaestroFact, DataTable dtDetalleFact, string URL, string oficina, string sucursal, string ip_server, string cedulaDependiente, string nombreDependiente, string codigoInterno)
        {
            String r = "OK";

            String detalleCabecera = "";
            var client = new RestClient(URL);

            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.RequestFormat = DataFormat.Json;

            ServicePointManager.ServerCertificateValidationCallback =
               delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                        System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
               { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };

            // Both values come from the same fecha_factura. "HH" is the 24-hour clock, so 14:05
            // is sent as "14:05:00".
            String fecha=Convert.ToDateTime(dtMaestroFact.Rows[0]["fecha_factura"].ToString()).ToString("yyyy/MM/dd");
            String horaFactura= Convert.ToDateTime(dtMaestroFact.Rows[0]["fecha_factura"].ToString()).ToString("HH:mm:ss");
            // Only row 0 of dtMaestroFact is read. Text fields pass through TextoJson, while
            // total, iva and tarifa12 are written unquoted as each cell's ToString text;
            // pedidoFacturado and pedidoModificado are sent as the string "true", not JSON
            // booleans. The trailing comma lets detalleFactura follow.
            detalleCabecera = "{\"codigoPedido\": " + TextoJson(cod_pedido) + ",\"numeroFactura\": " 
                + TextoJson(dtMaestroFact.Rows[0]["serie_factura"].ToString()) 
                + ", \"cedulaDependiente\": " + TextoJson(cedulaDependiente) 
                + ",\"nombreDependiente\": " + TextoJson(nombreDependiente)
                + ",\"totalFactura\": " + dtMaestroFact.Rows[0]["total"].ToString()
                + ", \"fechaFactura\": " + TextoJson(fecha)
                + ",\"horaFactura\": " + TextoJson(horaFactura)
                + ",\"informacionAdicional\": \"Factura_Pedido\"," +
                "\"pedidoFacturado\": \"true\"," +
                "\"pedidoModificado\": \"true\",\"valorIva\": " + dtMaestroFact.Rows[0]["iva"].ToString() +
                ",\"base12\": " + dtMaestroFact.Rows[0]["tarifa12"].ToString() +",";

            detalleCabecera += "\"detalleFactura\": [";
                     
            String detalleFormat="";
    
            // The first object is written alone and each later one is prefixed with a comma, so
            // two rows give [{...},{...}] and an empty detail table gives [].
            foreach (DataRow drDetalle in dtDetalleFact.Rows)
            {
                if (detalleFormat == "")
                {
                    detalleFormat = "{\"codigoArticulo\": " + TextoJson(drDetalle["codigo_producto"].ToString())
                        + ",\"nombreArticulo\": " + TextoJson(drDetalle["Descripcion"].ToString())
                        + ",\"cantidadEntero\": " + drDetalle["cantidadEntero"].ToString()
                        + ",\"cantidadFraccion\": " + drDetalle["cantidadFraccion"].ToString()
                        + ",\"precio\": " + drDetalle["pcadena"].ToString()
                        + ",\"total\": " + drDetalle["total"].ToString()
                        + ",\"valorIva\": " + drDetalle["valor_iva"].ToString()
                    + ",\"base12\": " + drDetalle["base12"].ToString() + "}";
                }
                else
                {
                    detalleFormat = detalleFormat + ",{\"codigoArticulo\": " + TextoJson(drDetalle["codigo_producto"].ToString())
                        + ",\"nombreArticulo\": " + TextoJson(drDetalle["Descripcion"].ToString())
                        + ",\"cantidadEntero\": " + drDetalle["cantidadEntero"].ToString()
                        + ",\"cantidadFraccion\": " + drDetalle["cantidadFraccion"].ToString()
                        + ",\"precio\": " + drDetalle["pcadena"].ToString()
                        + ",\"total\": " + drDetalle["total"].ToString()
                        + ",\"valorIva\": " + drDetalle["valor_iva"].ToString()
                        + ",\"base12\": " + drDetalle["base12"].ToString() + "}";
                }
            }
            detalleCabecera += detalleFormat;
            detalleCabecera += "]}";
            request.AddBody(detalleCabecera);

            var responses = client.Execute(request);
            // Not wrapped in a try here, since GuardarLog catches its own exceptions; the invoice
            // serie goes to serie_factura, codigoInterno to codigo_pedido, and the raw
            // fecha_factura text is logged as the date.
            GuardarLog(dtMaestroFact.Rows[0]["serie_factura"].ToString(), detalleCabecera, responses.Content, oficina, sucursal, ip_server, codigoInterno, dtMaestroFact.Rows[0]["fecha_factura"].ToString(), "CONFIRMACION");

            return r;
        }

        /// <summary>
        /// Builds one tracking row and hands it to facturaPV.GrabarBarrasDescuento. Every exception
        /// inside is caught and discarded, so the caller cannot tell whether the row was saved.
        /// </summary>
        public void GuardarLog(string serie_factura, string json, string resp, string oficina, string sucursal, string ip_server, string codigo_pedido, string fecha, string observacion)
        {
            try
            {


                // TOP 0 returns no rows, only the columns, which gives an empty DataTable with the
                // table's schema for NewRow; a column name below that is not in it makes the
                // indexer throw, and the catch swallows that.
                String sql = "select top 0 * from EasyGestionEmpresarial.log.tbl_SeguimientoConfirmarPedido with(nolock)";
                DataTable dtSeguimiento = facturaPV.EjecutarConsulta(sql);
                DataRow fila = dtSeguimiento.NewRow();
                fila["scp_serie_factura"] = serie_factura;
                fila["scp_codigo_pedido"] = codigo_pedido;
                fila["scp_oficina"] = oficina;
                fila["scp_sucursal"] = sucursal;
                fila["scp_json"] = json;
                fila["scp_respuesta"] = resp;
                fila["scp_observacion"] = observacion;
                fila["scp_fecha"] = fecha;
                // Rows written from here always carry an empty envio_pos.
                fila["envio_pos"] = "";
                dtSeguimiento.Rows.Add(fila);
                // The key and TableName are set after the row is added and travel with the table
                // to GrabarBarrasDescuento.
                dtSeguimiento.PrimaryKey = new DataColumn[] { dtSeguimiento.Columns["scp_serie_factura"], dtSeguimiento.Columns["scp_codigo_pedido"], dtSeguimiento.Columns["scp_oficina"], dtSeguimiento.Columns["scp_sucursal"] };
                dtSeguimiento.TableName = "EasyGestionEmpresarial.log.tbl_SeguimientoConfirmarPedido";
                // These two settings stay on the shared facturaPV object after this call returns.
                facturaPV.SD_esPedido = true;
                facturaPV.sd_ipServidorF = ip_server;
                String res = facturaPV.GrabarBarrasDescuento(dtSeguimiento);
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// JsonConvert.ToString wraps the text in double quotes and escapes quotes, backslashes and
        /// control characters, giving a complete JSON string literal; null becomes the empty
        /// literal "".
        /// </summary>
        private static string TextoJson(string valor)
        {
            return JsonConvert.ToString(valor ?? "");
        }

        /// <summary>
        /// Shape of a parsed cancellation reply; anulacionPedido reads only mensaje.
        /// </summary>
        public class RespuestaAnularPedido
        {
            public string mensaje { get; set; }
            public string codigoPedido { get; set; }

        }
    }

  
}
