/*
 * Drives a sequence of calls to an external service through a generic SOAP client. Each public
 * operation fills dt_reemplazo with placeholder/value rows, calls ejecutarMetodoPrestacionExterna
 * with a method name and "MISUELDO", and parses the JSON body found in the first returned table.
 * The second returned table carries response headers; they replace dt_headers after being filtered
 * to names containing "token", so each call sends the headers the previous call received. The
 * calls depend on each other in this order: login, validarCliente (stores RespValidar),
 * pagarCredito (stores RespPagar and the static fecha), then anularCredito or reversarCredito,
 * which reuse those results. The static helpers sign requests with SHA-256 and TripleDES in ECB
 * mode, using a key unwrapped from a header by two decryptions, and build an XOR block for login
 * tokens.
 */
using EstructuraConvenioExterno.Clases;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public class OauthKeysBody
{
    public string consumerSecret;
    public string validityPeriod;
}

namespace LogicaNegociosPV.Proxy
{
    public class AppMiSueldo
    {
        public static long fecha;
        static string ZMK = "";
        /// <summary>
        /// Hex text of the fixed TripleDES key used by Decrypt2, Decrypt3 and the two-argument
        /// Encrypt. FromHexString must turn it into 16 or 24 bytes, or TripleDES rejects the key.
        /// </summary>
        const string mysecurityKey = "SECURITY_KEY_HEX_PLACEHOLDER";

        /// <summary>
        /// Headers sent with each call. After every call it is rebuilt from the response's header
        /// table and cut down to names containing "token", so it holds the previous response's
        /// token headers.
        /// </summary>
        public DataTable dt_headers = new DataTable("dt_headers");
        public DataTable dt_reemplazo = new DataTable("dt_reemplazo");
        /// <summary>
        /// Sent unchanged with every call; the constructor only defines its three columns.
        /// </summary>
        public DataTable dt_param = new DataTable("dt_param");
        /// <summary>
        /// Copied from RespValidar.codigoInstitucionAut by validarCliente.
        /// </summary>
        public int numeroCliente = 0;

        DataTable dt_referencia = new DataTable("dt_referencia");

        /// <summary>
        /// These last parsed responses persist between calls: anularCredito reads RespPagar, and
        /// both signing operations read RespValidar.
        /// </summary>
        public RespuestaPagar RespPagar = new RespuestaPagar();
        public RespuestaValidar RespValidar = new RespuestaValidar();
        public RespuestaAnular RespAnular = new RespuestaAnular();

        /// <summary>
        /// The column names here must match the ones used by the copy loops and by ObtenerLlave's
        /// filter. DataColumn defaults to string, so every value stored in these tables is held as
        /// text.
        /// </summary>
        public AppMiSueldo()
        {
            dt_headers.Columns.Add(new DataColumn("cpe_nombre_cabecera"));
            dt_headers.Columns.Add(new DataColumn("cpe_valor_cabecera"));

            dt_reemplazo.Columns.Add(new DataColumn("valor1"));
            dt_reemplazo.Columns.Add(new DataColumn("valor2"));
            dt_reemplazo.Columns.Add(new DataColumn("valor3"));

            dt_param.Columns.Add(new DataColumn("pse_nombre_parametro"));
            dt_param.Columns.Add(new DataColumn("pse_valor_parametro"));
            dt_param.Columns.Add(new DataColumn("pse_tipo_parametro"));
        }

        public List<object> login()
        {
            List<object> respuesta = new List<object>();

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Sends whatever dt_reemplazo, dt_headers and dt_param hold at this moment; on a fresh
            // instance those tables are empty.
            DataTable[] dt_respuesta = ws.ejecutarMetodoPrestacionExterna("Login", "MISUELDO", dt_reemplazo, dt_headers, dt_param);

            // This read is outside the try, so a response without a first table or row throws to
            // the caller; the body is not parsed here.
            string responseBody = dt_respuesta[0].Rows[0][0].ToString();
            try
            {
                DataTable dtcabecera = dt_respuesta[1];


                // Copy the response header table (columns "nombre" and "valor") into dt_headers
                // under its own column names.
                dt_headers.Rows.Clear();
                if (dtcabecera.Rows.Count > 0)
                {
                    for (int i = 0; i < dtcabecera.Rows.Count; i++)
                    {
                        DataRow dr = dt_headers.NewRow();
                        dr["cpe_nombre_cabecera"] = dtcabecera.Rows[i]["nombre"].ToString();
                        dr["cpe_valor_cabecera"] = dtcabecera.Rows[i]["valor"].ToString();
                        dt_headers.Rows.Add(dr);
                    }
                }

                // LIKE with % on both sides matches "token" anywhere in the name, and with the
                // default CaseSensitive false the match ignores case. ToTable then swaps in a new
                // table holding only those rows, so every other header is dropped before the next
                // call.
                dt_headers.DefaultView.RowFilter = "cpe_nombre_cabecera like '%token%'";
                dt_headers = dt_headers.DefaultView.ToTable();
            }
            catch
            {

            }

            // Always an empty list; the only effect of login is the new dt_headers.
            return respuesta;
        }

        public List<object> validarCliente(DataTable dt_informacion)
        {

            List<object> respuesta = new List<object>();
            // Reset the table name before the headers are sent.
            dt_headers.TableName = "dt_headers";

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            // Clear first so that rows left by an earlier operation are not sent again.
            dt_reemplazo.Rows.Clear();

            
            DataRow drDocumento = dt_reemplazo.NewRow();
            drDocumento["valor1"] = "@documento";
            drDocumento["valor2"] = @dt_informacion.Rows[0]["documento"];
            drDocumento["valor3"] = "body";
            dt_reemplazo.Rows.Add(drDocumento);

            DataRow drCodigoCaja = dt_reemplazo.NewRow();
            drCodigoCaja["valor1"] = "@codigoCaja";
            drCodigoCaja["valor2"] = dt_informacion.Rows[0]["caja"];
            drCodigoCaja["valor3"] = "body";
            dt_reemplazo.Rows.Add(drCodigoCaja);

            DataRow drUsuarioCaja = dt_reemplazo.NewRow();
            drUsuarioCaja["valor1"] = "@usuarioCaja";
            drUsuarioCaja["valor2"] = dt_informacion.Rows[0]["usuario"];
            drUsuarioCaja["valor3"] = "body";
            dt_reemplazo.Rows.Add(drUsuarioCaja);

            DataRow drOficina = dt_reemplazo.NewRow();
            drOficina["valor1"] = "@oficina";
            drOficina["valor2"] = dt_informacion.Rows[0]["oficina"];
            drOficina["valor3"] = "body";
            dt_reemplazo.Rows.Add(drOficina);

            DataRow drFechaTransaccion = dt_reemplazo.NewRow();
            drFechaTransaccion["valor1"] = "@fechaTransaccion";
            // Plain seconds from DateTimeToUnix with no "000" suffix, unlike the string built in
            // pagarCredito and anularCredito.
            drFechaTransaccion["valor2"] = @DateTimeToUnix(DateTime.Now);
            drFechaTransaccion["valor3"] = "body";
            dt_reemplazo.Rows.Add(drFechaTransaccion);

            DataRow drRuc = dt_reemplazo.NewRow();
            drRuc["valor1"] = "@ruc";
            drRuc["valor2"] = drRuc["valor2"] = dt_informacion.Rows[0]["ruc"];
            drRuc["valor3"] = "body";
            dt_reemplazo.Rows.Add(drRuc);


            DataTable[] dt_respuesta = ws.ejecutarMetodoPrestacionExterna("Cliente", "MISUELDO", dt_reemplazo, dt_headers, dt_param);

            string responseBody = dt_respuesta[0].Rows[0][0].ToString();


            try
            {
                DataTable dtcabecera = new DataTable();

                try
                {
                    // A parsed reply yields [status, RespuestaValidar], where status is "OK" when
                    // codigoMensaje is "0" and otherwise "Respuesta Servicio|" plus the service
                    // text. A parse failure or a null codigoMensaje lands in the catch and yields
                    // only the ERROR string.
                    RespValidar = JsonConvert.DeserializeObject<RespuestaValidar>(responseBody);
                    numeroCliente = RespValidar.codigoInstitucionAut;
                    // Assigned only after a successful parse. If parsing fails, dtcabecera stays
                    // the empty table created above, so dt_headers is emptied below and the next
                    // call goes out without token headers.
                    dtcabecera = dt_respuesta[1];

                    if (!RespValidar.codigoMensaje.Equals("0"))
                        respuesta.Add("Respuesta Servicio|" + RespValidar.descripcionMensaje + ".");
                    else
                        respuesta.Add("OK");

                    respuesta.Add(RespValidar);



                }
                catch (Exception)
                {
                    respuesta.Add("ERROR|Error al obtener datos de validación de usuario. Comuníquese con el equipo de soporte técnico.");
                }


                dt_headers.Rows.Clear();
                if (dtcabecera != null && dtcabecera.Rows.Count > 0)
                {
                    for (int i = 0; i < dtcabecera.Rows.Count; i++)
                    {
                        DataRow dr = dt_headers.NewRow();
                        dr["cpe_nombre_cabecera"] = dtcabecera.Rows[i]["nombre"].ToString();
                        dr["cpe_valor_cabecera"] = dtcabecera.Rows[i]["valor"].ToString();
                        dt_headers.Rows.Add(dr);
                    }
                }

                // Same token-only filter as in login.
                dt_headers.DefaultView.RowFilter = "cpe_nombre_cabecera like '%token%'";
                dt_headers = dt_headers.DefaultView.ToTable();
            }
            catch
            {

            }

            return respuesta;
        }

        public List<object> pagarCredito(DataTable dt_informacion)
        {
            List<object> respuesta = new List<object>();

            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();

            dt_reemplazo.Rows.Clear();


            DataRow drDocumento = dt_reemplazo.NewRow();
            drDocumento["valor1"] = "@documento";
            drDocumento["valor2"] = dt_informacion.Rows[0]["documento"];
            drDocumento["valor3"] = "body";
            dt_reemplazo.Rows.Add(drDocumento);

            DataRow drCodigoCaja = dt_reemplazo.NewRow();
            drCodigoCaja["valor1"] = "@codigoCaja";
            drCodigoCaja["valor2"] = dt_informacion.Rows[0]["caja"];
            drCodigoCaja["valor3"] = "body";
            dt_reemplazo.Rows.Add(drCodigoCaja);

            DataRow drUsuarioCaja = dt_reemplazo.NewRow();
            drUsuarioCaja["valor1"] = "@usuarioCaja";
            drUsuarioCaja["valor2"] = dt_informacion.Rows[0]["usuario"];
            drUsuarioCaja["valor3"] = "body";
            dt_reemplazo.Rows.Add(drUsuarioCaja);

            DataRow drMonto = dt_reemplazo.NewRow();
            drMonto["valor1"] = "@monto";
            // Amount sent in hundredths: 12.5 becomes 1250.
            drMonto["valor2"] = Convert.ToDouble(dt_informacion.Rows[0]["monto"]) * 100;
            drMonto["valor3"] = "body";
            dt_reemplazo.Rows.Add(drMonto);

            DataRow drOficina = dt_reemplazo.NewRow();
            drOficina["valor1"] = "@oficina";
            drOficina["valor2"] = dt_informacion.Rows[0]["oficina"];
            drOficina["valor3"] = "body";
            dt_reemplazo.Rows.Add(drOficina);

            DataRow drSerie = dt_reemplazo.NewRow();
            drSerie["valor1"] = "@serie";
            drSerie["valor2"] = dt_informacion.Rows[0]["serie"];
            drSerie["valor3"] = "body";
            dt_reemplazo.Rows.Add(drSerie);

            // Must be set before GenerarFirma below, which reads the static fecha to build the
            // signed text. For example, fecha 1000 goes into both this row and the signature as
            // "1000000".
            fecha = DateTimeToUnix(DateTime.Now);
            DataRow drFechaTransaccion = dt_reemplazo.NewRow();
            drFechaTransaccion["valor1"] = "@fechaTransaccion";
            drFechaTransaccion["valor2"] = fecha.ToString() + "000";
            drFechaTransaccion["valor3"] = "body";
            dt_reemplazo.Rows.Add(drFechaTransaccion);

            DataRow drFirmaRespuesta = dt_reemplazo.NewRow();
            drFirmaRespuesta["valor1"] = "@FirmaRespuesta";
            // The signature covers the same office, till, document, series, time and amount as the
            // rows. It needs dt_headers to still hold the key header from the previous response,
            // and RespValidar from validarCliente.
            drFirmaRespuesta["valor2"] = Convert.ToBase64String(GenerarFirma(Convert.ToDouble(dt_informacion.Rows[0]["monto"]), dt_headers, dt_informacion, RespValidar.codigoInstitucionAut));
            drFirmaRespuesta["valor3"] = "body";
            dt_reemplazo.Rows.Add(drFirmaRespuesta);

            DataRow drInstitucion = dt_reemplazo.NewRow();
            drInstitucion["valor1"] = "@institucion";
            // The institution comes from the validation response, the same value folded into the
            // signature.
            drInstitucion["valor2"] = RespValidar.codigoInstitucionAut;
            drInstitucion["valor3"] = "body";
            dt_reemplazo.Rows.Add(drInstitucion);

            DataTable[] dt_respuesta = ws.ejecutarMetodoPrestacionExterna("Credito", "MISUELDO", dt_reemplazo, dt_headers, dt_param);

            string responseBody = dt_respuesta[0].Rows[0][0].ToString();

            try
            {
                DataTable dtcabecera = new DataTable();

                try
                {
                    // Same result pattern as validarCliente, giving [status, RespuestaPagar]; the
                    // stored RespPagar is what anularCredito reads later.
                    RespPagar = JsonConvert.DeserializeObject<RespuestaPagar>(responseBody);
                    dtcabecera = dt_respuesta[1];

                    if (!RespPagar.codigoMensaje.Equals("0"))
                        respuesta.Add("Respuesta Servicio|" + RespPagar.descripcionMensaje + ".");
                    else
                        respuesta.Add("OK");

                    respuesta.Add(RespPagar);
                }
                catch (Exception)
                {
                    respuesta.Add("ERROR|Error al obtener datos de pago de crédito. Comuníquese con el equipo de soporte técnico.");
                }
                // Reassigned outside the inner try, so the headers are refreshed even when the
                // body failed to parse, unlike in validarCliente.
                dtcabecera = dt_respuesta[1];


                dt_headers.Rows.Clear();
                if (dtcabecera.Rows.Count > 0)
                {
                    for (int i = 0; i < dtcabecera.Rows.Count; i++)
                    {
                        DataRow dr = dt_headers.NewRow();
                        dr["cpe_nombre_cabecera"] = dtcabecera.Rows[i]["nombre"].ToString();
                        dr["cpe_valor_cabecera"] = dtcabecera.Rows[i]["valor"].ToString();
                        dt_headers.Rows.Add(dr);
                    }
                }

                dt_headers.DefaultView.RowFilter = "cpe_nombre_cabecera like '%token%'";
                dt_headers = dt_headers.DefaultView.ToTable();
            }
            catch
            {

            }

            return respuesta;
        }

        public List<object> reversarCredito()
        {
            List<object> respuesta = new List<object>();
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();


            // No new rows are built here. The request reuses dt_reemplazo exactly as the previous
            // operation left it, including that call's time and signature.
            DataTable[] dt_respuesta = ws.ejecutarMetodoPrestacionExterna("Reverso", "MISUELDO", dt_reemplazo, dt_headers, dt_param);

            // The body is read but not parsed, and the returned list is always empty.
            string responseBody = dt_respuesta[0].Rows[0][0].ToString();
            try
            {
                DataTable dtcabecera = dt_respuesta[1];


                dt_headers.Rows.Clear();
                if (dtcabecera.Rows.Count > 0)
                {
                    for (int i = 0; i < dtcabecera.Rows.Count; i++)
                    {
                        DataRow dr = dt_headers.NewRow();
                        dr["cpe_nombre_cabecera"] = dtcabecera.Rows[i]["nombre"].ToString();
                        dr["cpe_valor_cabecera"] = dtcabecera.Rows[i]["valor"].ToString();
                        dt_headers.Rows.Add(dr);
                    }
                }

                dt_headers.DefaultView.RowFilter = "cpe_nombre_cabecera like '%token%'";
                dt_headers = dt_headers.DefaultView.ToTable();
            }
            catch
            {

            }

            return respuesta;
        }
        public List<object> anularCredito(DataTable dt_informacion)
        {
            List<object> respuesta = new List<object>();


            dt_reemplazo.Rows.Clear();


            DataRow drDocumento = dt_reemplazo.NewRow();
            drDocumento["valor1"] = "@documento";
            drDocumento["valor2"] = dt_informacion.Rows[0]["documento"];
            drDocumento["valor3"] = "body";
            dt_reemplazo.Rows.Add(drDocumento);

            DataRow drCodigoCaja = dt_reemplazo.NewRow();
            drCodigoCaja["valor1"] = "@codigoCaja";
            drCodigoCaja["valor2"] = dt_informacion.Rows[0]["caja"];
            drCodigoCaja["valor3"] = "body";
            dt_reemplazo.Rows.Add(drCodigoCaja);

            DataRow drUsuarioCaja = dt_reemplazo.NewRow();
            drUsuarioCaja["valor1"] = "@usuarioCaja";
            drUsuarioCaja["valor2"] = dt_informacion.Rows[0]["usuario"];
            drUsuarioCaja["valor3"] = "body";
            dt_reemplazo.Rows.Add(drUsuarioCaja);

            DataRow drMonto = dt_reemplazo.NewRow();
            drMonto["valor1"] = "@monto";
            drMonto["valor2"] = Convert.ToDouble(dt_informacion.Rows[0]["monto"]) * 100;
            drMonto["valor3"] = "body";
            dt_reemplazo.Rows.Add(drMonto);


            DataRow drOficina = dt_reemplazo.NewRow();
            drOficina["valor1"] = "@oficina";
            drOficina["valor2"] = dt_informacion.Rows[0]["oficina"];
            drOficina["valor3"] = "body";
            dt_reemplazo.Rows.Add(drOficina);

            DataRow drSerie = dt_reemplazo.NewRow();
            drSerie["valor1"] = "@serie";
            drSerie["valor2"] = dt_informacion.Rows[0]["serie"];
            drSerie["valor3"] = "body";
            dt_reemplazo.Rows.Add(drSerie);

            DataRow drNumeroLote = dt_reemplazo.NewRow();
            drNumeroLote["valor1"] = "@numeroLote";
            // These values come from the last pagarCredito. Before any payment, RespPagar is the
            // default instance from the field initializer.
            drNumeroLote["valor2"] = RespPagar.numeroLote;
            drNumeroLote["valor3"] = "body";
            dt_reemplazo.Rows.Add(drNumeroLote);

            DataRow drInstitucion = dt_reemplazo.NewRow();
            drInstitucion["valor1"] = "@institucion";
            // The institution here is taken from the payment response, while the signature below
            // uses RespValidar's.
            drInstitucion["valor2"] = RespPagar.codigoInstitucionAut;
            drInstitucion["valor3"] = "body";
            dt_reemplazo.Rows.Add(drInstitucion);


            DataRow drCodigoAnular = dt_reemplazo.NewRow();
            drCodigoAnular["valor1"] = "@codigoAnular";
            drCodigoAnular["valor2"] = RespPagar.codigoAutorizacion;
            drCodigoAnular["valor3"] = "body";
            dt_reemplazo.Rows.Add(drCodigoAnular);


            DataRow drFechaAnular = dt_reemplazo.NewRow();
            drFechaAnular["valor1"] = "@fechaAnular";
            drFechaAnular["valor2"] = RespPagar.fechaHoraTransaccion;
            drFechaAnular["valor3"] = "body";
            dt_reemplazo.Rows.Add(drFechaAnular);


            DataRow drReferenciaAnular = dt_reemplazo.NewRow();
            drReferenciaAnular["valor1"] = "@referenciaAnular";
            drReferenciaAnular["valor2"] = RespPagar.referenciaTransaccion;
            drReferenciaAnular["valor3"] = "body";
            dt_reemplazo.Rows.Add(drReferenciaAnular);

            // Set before GenerarFirma, as in pagarCredito, so the row and the signature share the
            // same time.
            fecha = DateTimeToUnix(DateTime.Now);
            DataRow drFechaTransaccion = dt_reemplazo.NewRow();
            drFechaTransaccion["valor1"] = "@fechaTransaccion";
            drFechaTransaccion["valor2"] = fecha.ToString()+"000";
            drFechaTransaccion["valor3"] = "body";
            dt_reemplazo.Rows.Add(drFechaTransaccion);


            DataRow drFirmaRespuesta = dt_reemplazo.NewRow();
            drFirmaRespuesta["valor1"] = "@FirmaRespuesta";
            drFirmaRespuesta["valor2"] = Convert.ToBase64String(GenerarFirma(Convert.ToDouble(dt_informacion.Rows[0]["monto"]), dt_headers, dt_informacion, RespValidar.codigoInstitucionAut));
            drFirmaRespuesta["valor3"] = "body";
            dt_reemplazo.Rows.Add(drFirmaRespuesta);

            // The client is created only after all rows are built.
            ws_pventa.ws_pventaSoapClient ws = new ws_pventa.ws_pventaSoapClient();
            DataTable[] dt_respuesta = ws.ejecutarMetodoPrestacionExterna("Anular", "MISUELDO", dt_reemplazo, dt_headers, dt_param);

            string responseBody = dt_respuesta[0].Rows[0][0].ToString();

            try
            {
                DataTable dtcabecera = new DataTable();

                try
                {
                    RespAnular = JsonConvert.DeserializeObject<RespuestaAnular>(responseBody);
                    dtcabecera = dt_respuesta[1];

                    if (!RespAnular.codigoMensaje.Equals("0"))
                        respuesta.Add("Respuesta Servicio|" + RespAnular.descripcionMensaje + ".");
                    else
                        respuesta.Add("OK");

                    respuesta.Add(RespAnular);



                }
                catch (Exception)
                {
                    respuesta.Add("ERROR|Error al obtener datos de anulación de crédito. Comuníquese con el equipo de soporte técnico.");
                }
                // Refreshes the headers even when parsing failed, as in pagarCredito.
                dtcabecera = dt_respuesta[1];


                dt_headers.Rows.Clear();
                if (dtcabecera.Rows.Count > 0)
                {
                    for (int i = 0; i < dtcabecera.Rows.Count; i++)
                    {
                        DataRow dr = dt_headers.NewRow();
                        dr["cpe_nombre_cabecera"] = dtcabecera.Rows[i]["nombre"].ToString();
                        dr["cpe_valor_cabecera"] = dtcabecera.Rows[i]["valor"].ToString();
                        dt_headers.Rows.Add(dr);
                    }
                }

                dt_headers.DefaultView.RowFilter = "cpe_nombre_cabecera like '%token%'";
                dt_headers = dt_headers.DefaultView.ToTable();
            }
            catch
            {

            }

            return respuesta;
        }

        /// <summary>
        /// Adds five hours, then counts whole seconds since 1970-01-01. The DateTime Kind is
        /// ignored, and the cast truncates any fraction. An input one hour after that instant
        /// returns 3600 + 18000 = 21600.
        /// </summary>
        public long DateTimeToUnix(DateTime MyDateTime)
        {
            MyDateTime = MyDateTime.AddHours(5);
            return (long)(MyDateTime - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
        }

        /// <summary>
        /// Same computation as DateTimeToUnix, but callable without an instance.
        /// </summary>
        public static long DateTimeToUnixStatic(DateTime MyDateTime)
        {
            MyDateTime = MyDateTime.AddHours(5);
            return (long)(MyDateTime - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
        }

        /// <summary>
        /// Uses the first header whose name contains "ZPK"; if none matches, Rows[0] throws. When
        /// dt_headers is passed after a call, the name must also contain "token" to have survived
        /// the filter. The value is decrypted by Decrypt2, stripped of "TripleDES:", decrypted
        /// again by Decrypt3, and returned as uppercase hex, the form Encrypt parses back into a
        /// key.
        /// </summary>
        public static string ObtenerLlave(DataTable dt_cab)
        {
            ZMK = "";
            dt_cab.DefaultView.RowFilter = "cpe_nombre_cabecera like '%ZPK%'";
            DataTable dt = dt_cab.DefaultView.ToTable();
            // Clear the filter so the caller's view is left unfiltered.
            dt_cab.DefaultView.RowFilter = "";
            string LLAVE_DESENCRIPTADA_ZPK = AppMiSueldo.Decrypt2(dt.Rows[0]["cpe_valor_cabecera"].ToString());
            LLAVE_DESENCRIPTADA_ZPK = LLAVE_DESENCRIPTADA_ZPK.Replace("TripleDES:", "");
            string LLAVE_DESENCRIPTADA_ZPK2 = AppMiSueldo.Decrypt3(LLAVE_DESENCRIPTADA_ZPK);
            // Decrypt3 returns base64, so this decode recovers the raw key bytes for hex
            // formatting.
            byte[] textDataAsByteArr = Convert.FromBase64String(LLAVE_DESENCRIPTADA_ZPK2);
            var llave_en_hexa = BitConverter.ToString(textDataAsByteArr);
            return llave_en_hexa.Replace("-", "");
        }

        /// <summary>
        /// Builds the signed text from fixed prefixes, the row's oficina, caja and serie, fecha
        /// plus "000", the institution, "840" and the amount in hundredths. A series containing "F"
        /// selects the layout that also inserts "01" and documento. The SHA-256 digest (32 bytes)
        /// is encrypted with the header key, giving 40 bytes, because PKCS7 adds a full 8-byte
        /// block to input that is already a multiple of 8.
        /// </summary>
        public static byte[] GenerarFirma(double valor, DataTable dt_cab, DataTable dt_informacion, int institucion)
        {

            string cadena = "";
            // Contains is case-sensitive, so only an uppercase F selects this layout.
            if (dt_informacion.Rows[0]["serie"].ToString().Contains("F"))
                cadena = "RET9622000022" + dt_informacion.Rows[0]["oficina"]?.ToString() + dt_informacion.Rows[0]["caja"]?.ToString() + "01" + dt_informacion.Rows[0]["documento"]?.ToString() + fecha.ToString()+"000" + dt_informacion.Rows[0]["serie"]?.ToString() + institucion.ToString() + "840" + (valor * 100).ToString();
            else
                cadena = "RET9822000022" + dt_informacion.Rows[0]["oficina"]?.ToString() + dt_informacion.Rows[0]["caja"]?.ToString() + fecha.ToString() + "000" + dt_informacion.Rows[0]["serie"]?.ToString() + institucion.ToString() + "840" + (valor * 100).ToString();


            byte[] primero = System.Text.Encoding.ASCII.GetBytes(cadena);
            // The hex round trip through FromHexString below yields the ASCII bytes with 0x02
            // prepended and 0x03 appended, and that framed text is what gets hashed.
            string gs = "02" + ToHexString(primero) + "03";
            byte[] sha256 = null;
            using (var mySHA256 = SHA256.Create())
            {

                sha256 = mySHA256.ComputeHash(FromHexString(gs));

            }
            string digestoSha256 = ToHexString(sha256);
            return Encrypt(digestoSha256, AppMiSueldo.KeyType.ZMK, dt_cab);
        }
        /// <summary>
        /// Parses two hex digits per byte, in either case: "0A1b" gives {0x0A, 0x1B}. An odd-length
        /// string throws on the last Substring, and an empty string gives an empty array.
        /// </summary>
        public static byte[] FromHexString(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }
        /// <summary>
        /// Uppercase hex with no separators: {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string ToHexString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
        /// <summary>
        /// Takes hex plaintext and encrypts its bytes with TripleDES in ECB mode with PKCS7
        /// padding. The key is read from the headers through ObtenerLlave, which runs even when ZPK
        /// is chosen and the key is then replaced by the embedded value. The key must decode to 16
        /// or 24 bytes, or setting Key throws.
        /// </summary>
        public static byte[] Encrypt(string toEncrypt, KeyType key, DataTable dt_cab)
        {
            string myKey = ObtenerLlave(dt_cab);
            if (key == KeyType.ZPK)
            {
                string ZPK_CLAVE_ENCRIPTADA = "ZPK_ENCRYPTED_KEY_PLACEHOLDER";
                byte[] data = Convert.FromBase64String(ZPK_CLAVE_ENCRIPTADA);
                string hexString = ToHexString(data);
                myKey = ToHexString(Decrypt(hexString, AppMiSueldo.KeyType.ZMK));
            }

            byte[] plaintextBytes;
            plaintextBytes = FromHexString(toEncrypt);
            byte[] keyBytes = FromHexString(myKey);
            TripleDES tdes = TripleDES.Create();

            tdes.Key = keyBytes;

            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;


            ICryptoTransform crypt = tdes.CreateEncryptor();
            byte[] cipherBytes = crypt.TransformFinalBlock(plaintextBytes, 0, plaintextBytes.Length);
            tdes.Clear();
            return cipherBytes;
        }


        /// <summary>
        /// Counterpart of Encrypt for hex ciphertext, returning the raw plaintext bytes. The
        /// ciphertext must be a whole number of 8-byte blocks with valid PKCS7 padding, or
        /// TransformFinalBlock throws.
        /// </summary>
        public static byte[] Decrypt(string toDecrypt, KeyType key)
        {
            string myKey = "ZMK";
            if (key == KeyType.ZPK)
            {
                myKey = ToHexString(Decrypt(toDecrypt, AppMiSueldo.KeyType.ZMK));
            }

            byte[] encryptedBytes = FromHexString(toDecrypt);
            byte[] keyBytes = FromHexString(myKey);
            TripleDES tdes = TripleDES.Create();

            tdes.Key = keyBytes;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform crypt = tdes.CreateDecryptor();
            byte[] decryptedBytes = crypt.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            tdes.Clear();
            return decryptedBytes;
        }

        /// <summary>
        /// Decrypts base64 ciphertext with the fixed mysecurityKey and reads the result as UTF-8
        /// text. ObtenerLlave expects that text to start with "TripleDES:" followed by base64.
        /// </summary>
        public static string Decrypt2(string TextToDecrypt)
        {
            byte[] encryptedBytes = Convert.FromBase64String(TextToDecrypt);
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] keyBytes = FromHexString(mysecurityKey);
            hashmd5.Clear();
            TripleDES tdes = TripleDES.Create();

            tdes.Key = keyBytes;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform crypt = tdes.CreateDecryptor();
            byte[] decryptedBytes = crypt.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            tdes.Clear();
            return Encoding.UTF8.GetString(decryptedBytes);
        }

        /// <summary>
        /// Same decryption as Decrypt2, but it returns the plaintext as base64 so that binary key
        /// bytes survive the trip through a string.
        /// </summary>
        public static string Decrypt3(string TextToDecrypt)
        {
            byte[] encryptedBytes = Convert.FromBase64String(TextToDecrypt);
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] keyBytes = FromHexString(mysecurityKey);
            hashmd5.Clear();
            TripleDES tdes = TripleDES.Create();

            tdes.Key = keyBytes;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform crypt = tdes.CreateDecryptor();
            byte[] decryptedBytes = crypt.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
            tdes.Clear();
            return Convert.ToBase64String(decryptedBytes);
        }

        /// <summary>
        /// Treats password as the PIN and username as the PAN for the XOR block, and encrypts that
        /// block with the fixed key. It then joins "username:base64block", hex-encodes its UTF-8
        /// bytes, encrypts that again with the fixed key and returns base64. The two-argument
        /// Encrypt is used, so no headers are involved.
        /// </summary>
        public string GenerarLoginToken(string username, string password)
        {
            String password_string;
            byte[] passblockenc = GenerarPassblockEncriptado(password, username, AppMiSueldo.KeyType.ZMK);
            password_string = System.Convert.ToBase64String(passblockenc);

            string plainText = string.Format("{0}:{1}", username, password_string);

            plainText = ToHexString(Encoding.UTF8.GetBytes(plainText));

            plainText = System.Convert.ToBase64String(Encrypt(plainText, AppMiSueldo.KeyType.ZMK));

            return plainText;
        }
        /// <summary>
        /// Selects the key source in Encrypt: ZMK keeps the overload's default key, and ZPK swaps
        /// in the key decrypted from the embedded value.
        /// </summary>
        public enum KeyType
        {
            ZPK,
            ZMK
        }

        /// <summary>
        /// Builds the XOR block and converts it to hex, because Encrypt takes hex input, before
        /// encrypting it.
        /// </summary>
        public static byte[] GenerarPassblockEncriptado(string pin, string pan, KeyType keytype)
        {
            byte[] passblock = GenerarPassblock(pin, pan);
            string ptstr = ToHexString(passblock);

            return Encrypt(ptstr, keytype);
        }

        /// <summary>
        /// Same TripleDES ECB/PKCS7 encryption as the three-argument overload, but the default key
        /// is the fixed mysecurityKey instead of a header value.
        /// </summary>
        public static byte[] Encrypt(string toEncrypt, KeyType key)
        {
            string myKey = mysecurityKey;
            if (key == KeyType.ZPK)
            {
                string ZPK_CLAVE_ENCRIPTADA = "ZPK_ENCRYPTED_KEY_PLACEHOLDER";
                byte[] data = Convert.FromBase64String(ZPK_CLAVE_ENCRIPTADA);
                string hexString = ToHexString(data);
                myKey = ToHexString(Decrypt(hexString, AppMiSueldo.KeyType.ZMK));
            }

            byte[] plaintextBytes;
            plaintextBytes = FromHexString(toEncrypt);
            byte[] keyBytes = FromHexString(myKey);
            TripleDES tdes = TripleDES.Create();

            tdes.Key = keyBytes;

            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;


            ICryptoTransform crypt = tdes.CreateEncryptor();
            byte[] cipherBytes = crypt.TransformFinalBlock(plaintextBytes, 0, plaintextBytes.Length);
            tdes.Clear();
            return cipherBytes;
        }

        /// <summary>
        /// The width iLen, in bytes, is the PIN length plus 2, or the PAN length if that is larger.
        /// The PAN hex is cut or zero-padded and the PIN hex padded with 'f' to 2*iLen digits, then
        /// the two are XORed byte by byte. For PIN "1234" and PAN "abc": iLen is 6, "00431323334"
        /// becomes "00431323334f", and "0000263" becomes "000026300000", giving 6 bytes.
        /// </summary>
        public static byte[] GenerarPassblock(string PIN, string PAN)
        {
            string formattedPIN = FormatPIN(PIN);
            string formattedPAN = FormatPAN(PAN);

            //Evaluamos cuanta longitud vamos a usar el inicialmente planteado o le pin
            int iLen = PIN.Length + 2;

            if (PAN.Length > iLen)
            {
                iLen = PAN.Length;
            }

            if (formattedPAN.Length > (iLen * 2))
            {
                formattedPAN = formattedPAN.Substring(0, iLen * 2);
            }
            else
            {
                formattedPAN = formattedPAN.PadRight(iLen * 2, '0');
            }
            // For an ASCII PIN of n characters, the formatted length is 3 + 2n against a target of
            // 2n + 4, so at least one 'f' is always added and the hex length becomes even.
            formattedPIN = formattedPIN.PadRight(iLen * 2, 'f');

            byte[] pinBytes = FromHexString(formattedPIN);
            byte[] panBytes = FromHexString(formattedPAN);

            byte[] xoredBytes = new byte[pinBytes.Length];

            // Both hex strings were brought to 2*iLen digits, so the two arrays have the same
            // length and the indexes line up.
            for (int i = 0; i < pinBytes.Length; i++)
            {
                xoredBytes[i] = (byte)(panBytes[i] ^ pinBytes[i]);
            }

            return xoredBytes;
        }

        /// <summary>
        /// Builds '0', then the UTF-8 byte count as two digits, then the hex bytes: "1234" gives
        /// "004" + "31323334".
        /// </summary>
        private static string FormatPIN(string clearPin)
        {
            StringBuilder sb = new StringBuilder();
            byte[] pinBytes = Encoding.UTF8.GetBytes(clearPin);
            string hexPin = ToHexString(pinBytes);

            int pinLen = hexPin.Length / 2;
            sb.Append('0');
            sb.Append(pinLen.ToString().PadLeft(2, '0'));
            sb.Append(hexPin);

            return sb.ToString();
        }

        /// <summary>
        /// Builds four '0' digits followed by the PAN's hex with its first three digits dropped;
        /// hex of three digits or fewer is kept whole. "abc" (hex "616263") gives "0000263".
        /// </summary>
        private static string FormatPAN(string clearPan)
        {
            StringBuilder sb = new StringBuilder();
            byte[] panBytes = Encoding.UTF8.GetBytes(clearPan);
            string hexPan = ToHexString(panBytes);

            sb.Append(string.Empty.PadLeft(4, '0'));
            sb.Append(hexPan.Length > 3 ? hexPan.Substring(3) : hexPan);

            return sb.ToString();
        }



    }
}
