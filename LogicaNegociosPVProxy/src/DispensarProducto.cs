/*
 * Wraps an external prescription-dispensing service for one agreement (convenio). The constructor
 * loads that agreement's method, parameter, header and endpoint tables and resolves the office's
 * branch. Each public operation then picks its method row by name, optionally wraps the JSON
 * through Encriptador, calls the matching ws_pventa SOAP operation, and turns the reply into
 * DataTables: either data columns or a tipo/mensaje pair. The usual order is obtenerTablasReceta
 * to read a prescription, validarReceta to obtain an authorization code, then
 * dispensarRecetaReceta to confirm it, with anularReceta to cancel. Requests and replies are
 * recorded through guardarLogsDispensacion, which inserts a log row before a call and updates the
 * same row afterwards, linked by the sequential code it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LogicaNegociosPV;
using LogicaNegociosPV.Proxy.ws_pventa;
using EstructuraDispensacion.Clases;
using Newtonsoft.Json;

namespace LogicaNegociosPV.Proxy
{
    /// <summary>
    /// Instances hold state that every operation touches: the DataTable fields have their
    /// DefaultView filters set and cleared inside each call, and ws_ventaCon's endpoint can be
    /// repointed per method. Concurrent calls on one instance would therefore see each other's
    /// filters and endpoint changes.
    /// </summary>
    public class DispensarProducto
    {
        /// <summary>
        /// Method rows for the agreement. Each operation filters by mse_nombre_metodo ('Obtener',
        /// 'Validar', 'Dispensar', 'Anular') and reads mse_id_metodo, mse_url_metodo,
        /// mse_tipo_metodo, mse_servicio and mse_encriptacion from the first match, so a missing
        /// method name makes Rows[0] throw.
        /// </summary>
        DataTable dt_metodos = new DataTable();
        /// <summary>
        /// Parameter rows linked to methods by pse_id_metodo. They are passed whole to the service,
        /// except in anularReceta, which filters them and fills in placeholders.
        /// </summary>
        DataTable dt_parametros = new DataTable();
        /// <summary>
        /// Header rows linked to methods by cse_id_metodo; anularReceta is the only operation that
        /// filters them before sending.
        /// </summary>
        DataTable dt_cabeceras = new DataTable();
        /// <summary>
        /// Endpoint rows, passed unchanged to the obtain, validate and confirm SOAP calls.
        /// </summary>
        DataTable dt_puntos = new DataTable();
        String urlServicio = "";
        String oficina = "";
        /// <summary>
        /// Resolved once in the constructor from the office row and stamped on every log row.
        /// </summary>
        String sucursal = "";
        /// <summary>
        /// Overwritten by DecryptStringFromBytes_Aes with the full 32-byte SHA-256 of the password
        /// on each call.
        /// </summary>
        private byte[] key = new byte[32];
        private byte[] iv = new byte[16];
        /// <summary>
        /// Used only when a method row has a non-empty mse_encriptacion, and that value is passed
        /// as the second argument to Encrypt and Decrypt.
        /// </summary>
        Encriptador encr = new Encriptador();

        /// <summary>
        /// Replaced in the constructor by an instance bound to the given location and connection;
        /// all database reads, writes and the server date go through it.
        /// </summary>
        FacturacionPV facturaPV = new FacturacionPV(null, null);
        ws_pventaSoapClient ws_ventaCon = new ws_pventaSoapClient();

        /// <summary>
        /// Loads all four service tables for the agreement up front, then reads the office row to
        /// get its Sucursal. The office code has single quotes doubled before it goes into the
        /// filter, and an office with no row makes Rows[0] throw, so construction fails instead of
        /// leaving sucursal empty.
        /// </summary>
        public DispensarProducto(String UbicacionLogicaNegocios, Object Conexion, String urlServicio, int convenio, String oficina)
        {
            facturaPV = new FacturacionPV(UbicacionLogicaNegocios, Conexion);
            dt_metodos = facturaPV.buscarMetodosServicioExterno(convenio);
            dt_parametros = facturaPV.buscarParametrosServicioExterno(convenio);
            dt_cabeceras = facturaPV.buscarHeadersServicioExterno(convenio);
            dt_puntos = facturaPV.buscarEndPointServicioExterno(convenio);
            this.urlServicio = urlServicio;
            this.oficina = oficina;
            DataTable dtOficina = facturaPV.ObtenerOficinas("", " Oficina='" + (oficina ?? "").Replace("'", "''") + "'");
            sucursal = dtOficina.Rows[0]["Sucursal"].ToString();
        }

        /// <summary>
        /// Reads one prescription by number. On success the DataSet holds tbl_Cliente (one row) and
        /// tbl_Productos (one row per detail line); on failure it holds a single unnamed
        /// tipo/mensaje table, so the two outcomes differ by which tables are present.
        /// </summary>
        public DataSet obtenerTablasReceta(String receta)
        {
            DataSet dsReceta = new DataSet();
            dsReceta.Tables.Clear();
            // The filter is cleared right after copying the match, so later operations start from
            // the unfiltered table.
            dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Obtener'";
            DataTable dtmetodo = dt_metodos.DefaultView.ToTable();
            dt_metodos.DefaultView.RowFilter = "";
            // A non-empty value both turns on decryption of the reply and serves as the value
            // handed to encr.
            String encripta = dtmetodo.Rows[0]["mse_encriptacion"].ToString();

            String servicio = dtmetodo.Rows[0]["mse_servicio"].ToString();
            if (!servicio.Trim().Equals("")) ws_ventaCon.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + servicio + "/ws_puntoventa/ws_pventa.asmx");

            // The prescription number replaces the @num_receta placeholder in the method URL; the
            // full tables and urlServicio are sent along with the call.
            String jsonRespuesta = ws_ventaCon.obtenerRecetaDispensacion(Convert.ToInt32(dtmetodo.Rows[0]["mse_id_metodo"].ToString()),
                 dtmetodo.Rows[0]["mse_url_metodo"].ToString().Replace("@num_receta", receta), dtmetodo.Rows[0]["mse_tipo_metodo"].ToString(), dt_metodos, dt_parametros, dt_cabeceras, dt_puntos, urlServicio);
            // An encrypted reply is a JSON envelope whose data or error member holds ciphertext,
            // and whichever one is present is decrypted back to plain JSON. Any failure here is
            // swallowed, so jsonRespuesta keeps the raw reply for the checks below.
            try
            {
                if (encripta != null && !encripta.Equals(""))
                {
                    RespuestaEncripta respuestaCifrada = JsonConvert.DeserializeObject<RespuestaEncripta>(jsonRespuesta);
                    if (respuestaCifrada.data != null)
                        jsonRespuesta = encr.Decrypt(respuestaCifrada.data, encripta);
                    else
                        jsonRespuesta = encr.Decrypt(respuestaCifrada.error, encripta);

                }
            }
            catch (Exception)
            {

            }

            try
            {
                // A logging failure never stops the read. The prescription number is logged as the
                // sent value and the plain reply as the received one, with action OBTENER.
                String respuesta = guardarLogsDispensacion("I", sucursal, oficina, receta, jsonRespuesta, "", receta, "OBTENER");
            }
            catch
            {

            }

            // Success is decided by a text search: any "error" key in single or double quotes,
            // anywhere in the reply, sends it to the error branch.
            if (!jsonRespuesta.Contains("'error'") && !jsonRespuesta.Contains("\"error\""))
            {
                RespuestaExitosa respuestaExito = JsonConvert.DeserializeObject<RespuestaExitosa>(jsonRespuesta);
                DataTable clienteDispensar = new DataTable();
                clienteDispensar.Columns.Add(new DataColumn("oid"));
                clienteDispensar.Columns.Add(new DataColumn("organico_id"));
                clienteDispensar.Columns.Add(new DataColumn("fecha_receta"));
                clienteDispensar.Columns.Add(new DataColumn("fecha_caducidad"));
                clienteDispensar.Columns.Add(new DataColumn("fuente_datos_id"));
                clienteDispensar.Columns.Add(new DataColumn("establecimiento_id"));
                clienteDispensar.Columns.Add(new DataColumn("codigoZona"));
                clienteDispensar.Columns.Add(new DataColumn("acompaniante_cedula"));
                clienteDispensar.Columns.Add(new DataColumn("acompaniante"));
                clienteDispensar.Columns.Add(new DataColumn("tipo_identificacion_id"));
                clienteDispensar.Columns.Add(new DataColumn("id_cliente"));
                clienteDispensar.Columns.Add(new DataColumn("nombres"));
                clienteDispensar.Columns.Add(new DataColumn("apellidos"));
                clienteDispensar.Columns.Add(new DataColumn("json_receta"));

                DataRow cliente = clienteDispensar.NewRow();
                cliente["oid"] = respuestaExito.oid;
                cliente["organico_id"] = respuestaExito.organico_id;
                // Both dates are moved back five hours before storing; for example, 03:00 becomes
                // 22:00 of the previous day.
                cliente["fecha_receta"] = respuestaExito.fecha_receta.AddHours(-5);
                cliente["fecha_caducidad"] = respuestaExito.fecha_caducidad.AddHours(-5);
                cliente["fuente_datos_id"] = respuestaExito.fuente_datos_id;
                // A reply without organico throws when codigoZona is read; the exception is caught
                // here so the column becomes empty instead of failing the whole read.
                try
                {
                    cliente["codigoZona"] = respuestaExito.organico.codigoZona;
                }
                catch (Exception)
                {
                    cliente["codigoZona"] = "";
                }
                // Guarded the same way, falling back to an empty string if the assignment throws.
                try
                {
                    cliente["establecimiento_id"] = respuestaExito.establecimiento_id;
                }
                catch (Exception)
                {
                    cliente["establecimiento_id"] = "";
                }
                cliente["acompaniante_cedula"] = respuestaExito.acompaniante_cedula;
                cliente["acompaniante"] = respuestaExito.acompaniante;
                // paciente and persona have no guard, so a reply missing either one throws out of
                // the method.
                cliente["tipo_identificacion_id"] = respuestaExito.paciente.persona.tipo_identificacion_id;
                cliente["id_cliente"] = respuestaExito.paciente.persona.identificacion;
                cliente["nombres"] = respuestaExito.paciente.persona.nombres;
                cliente["apellidos"] = respuestaExito.paciente.persona.apellidos;
                // The whole plain reply travels with the client row.
                cliente["json_receta"] = jsonRespuesta;
                clienteDispensar.Rows.Add(cliente);
                clienteDispensar.TableName = "tbl_Cliente";
                dsReceta.Tables.Add(clienteDispensar);


                DataTable recetaDispensar = new DataTable();
                recetaDispensar.Columns.Add(new DataColumn("id_medicamento"));
                recetaDispensar.Columns.Add(new DataColumn("codigo_externo"));
                recetaDispensar.Columns.Add(new DataColumn("cantidad"));
                recetaDispensar.Columns.Add(new DataColumn("dosis"));
                // precio stays empty here. validarReceta converts every row's precio to decimal,
                // so it must hold a number before this table is sent there.
                recetaDispensar.Columns.Add(new DataColumn("precio"));
                foreach (RecetaDetalleExitosa detalleReceta in respuestaExito.recetaDetalle)
                {
                    DataRow drProducto = recetaDispensar.NewRow();
                    // id is the detail line id and medicamento_id is the drug code; validarReceta
                    // reads them back from these same column names.
                    drProducto["id_medicamento"] = detalleReceta.id;
                    drProducto["codigo_externo"] = detalleReceta.medicamento_id;
                    drProducto["cantidad"] = detalleReceta.cantidad_prescrita;
                    drProducto["dosis"] = detalleReceta.dosis_cantidad;
                    recetaDispensar.Rows.Add(drProducto);
                }
                recetaDispensar.TableName = "tbl_Productos";
                dsReceta.Tables.Add(recetaDispensar);
            }
            else
            {
                // Unlike the success tables, the error table has no TableName.
                DataTable respuestaError = new DataTable();
                respuestaError.Columns.Add(new DataColumn("tipo"));
                respuestaError.Columns.Add(new DataColumn("mensaje"));
                DataRow drError = respuestaError.NewRow();
                // Two error shapes are tried. The first is an object with error.error and
                // error.message, joined with " - ". If deserializing it or reading those members
                // throws, the flat shape with detalle is used; a reply that matches neither throws
                // out of the catch.
                try
                {
                    RespuestaError respuestaErrores = JsonConvert.DeserializeObject<RespuestaError>(jsonRespuesta);
                    drError["tipo"] = "ERROR";
                    drError["mensaje"] = respuestaErrores.error.error + " - " + respuestaErrores.error.message;
                }
                catch (Exception)
                {
                    RespuestaError2 respuestaErrores = JsonConvert.DeserializeObject<RespuestaError2>(jsonRespuesta);
                    drError["tipo"] = "ERROR";
                    drError["mensaje"] = respuestaErrores.detalle;
                }
                respuestaError.Rows.Add(drError);
                dsReceta.Tables.Add(respuestaError);
            }

            return dsReceta;
        }

        /// <summary>
        /// Sends the lines to be dispensed for authorization and returns a one-row tipo/mensaje
        /// table: AUTORIZACION with the code, or ERROR with the service message. dt_productos needs
        /// id_medicamento, codigo_externo, cantidad and precio columns holding numeric text, and
        /// any non-numeric value throws from Convert.
        /// </summary>
        public DataTable validarReceta(String receta, int farmacia, DataTable dt_productos)
        {
            EnvioValidacion enviarValidar = new EnvioValidacion();
            enviarValidar.oid = receta;
            enviarValidar.farmacia_id = farmacia;
            List<EnvioValidacionDetalle> detalle = new List<EnvioValidacionDetalle>();
            for (int fila = 0; fila < dt_productos.Rows.Count; fila++)
            {
                EnvioValidacionDetalle item = new EnvioValidacionDetalle();
                item.id = Convert.ToInt32(dt_productos.Rows[fila]["id_medicamento"].ToString());
                item.medicamento_id = Convert.ToInt32(dt_productos.Rows[fila]["codigo_externo"].ToString());
                // cantidad goes out as cantidad_prescrita. For example, a row with 17, 305, "2"
                // and "4" becomes id 17, medicamento_id 305, cantidad_prescrita 2 and
                // precio_farmacia 4.
                item.cantidad_prescrita = Convert.ToInt32(dt_productos.Rows[fila]["cantidad"].ToString());
                item.precio_farmacia = Convert.ToDecimal(dt_productos.Rows[fila]["precio"].ToString());
                detalle.Add(item);
            }
            enviarValidar.recetaDetalle = detalle;

            dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Validar'";
            DataTable dtmetodo = dt_metodos.DefaultView.ToTable();
            dt_metodos.DefaultView.RowFilter = "";
            String encripta = dtmetodo.Rows[0]["mse_encriptacion"].ToString(); 

            String servicio = dtmetodo.Rows[0]["mse_servicio"].ToString();
            if (!servicio.Trim().Equals("")) ws_ventaCon.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + servicio + "/ws_puntoventa/ws_pventa.asmx");

            // envioSinEncriptar always holds the plain JSON used for logging, while variablejson
            // is what is sent: either that same JSON or an EnvioSeguridad envelope whose data
            // holds the ciphertext.
            String envioSinEncriptar = "";
            String variablejson = "";
            if (encripta!=null && !encripta.Equals(""))
            {
                envioSinEncriptar = Newtonsoft.Json.JsonConvert.SerializeObject(enviarValidar);
                variablejson = encr.Encrypt(envioSinEncriptar, encripta);
                EnvioSeguridad envioFinal = new EnvioSeguridad();
                envioFinal.data = variablejson;
                variablejson = Newtonsoft.Json.JsonConvert.SerializeObject(envioFinal);
            }
            else
            {
                envioSinEncriptar = Newtonsoft.Json.JsonConvert.SerializeObject(enviarValidar);
                variablejson = Newtonsoft.Json.JsonConvert.SerializeObject(enviarValidar);
            }

            // Receives the sequential code from the insert (for example DM0007), which later ties
            // the reply to the same row. It holds "Error" when the insert failed.
            String respuestaLog = "";
            try
            {
                // The request is logged before the call, so it is on record even if the SOAP call
                // throws.
                respuestaLog = guardarLogsDispensacion("I", sucursal, oficina, envioSinEncriptar, "", "", receta, "VALIDAR");
            }
            catch
            {

            }

            String jsonRespuesta = ws_ventaCon.validarRecetaDispensacion(Convert.ToInt32(dtmetodo.Rows[0]["mse_id_metodo"].ToString()),
                dtmetodo.Rows[0]["mse_url_metodo"].ToString(), dtmetodo.Rows[0]["mse_tipo_metodo"].ToString(), dt_metodos, dt_parametros, dt_cabeceras, dt_puntos, urlServicio, variablejson);
           
            // Decrypted by the same rule as in obtenerTablasReceta.
            try
            {
                if (encripta != null && !encripta.Equals(""))
                {
                    RespuestaEncripta respuestaCifrada = JsonConvert.DeserializeObject<RespuestaEncripta>(jsonRespuesta);
                    if (respuestaCifrada.data != null)
                        jsonRespuesta = encr.Decrypt(respuestaCifrada.data, encripta);
                    else
                        jsonRespuesta = encr.Decrypt(respuestaCifrada.error, encripta);

                }
            }
            catch (Exception)
            {

            }

            try
            {
                // The update pass finds the row by respuestaLog and stores the plain reply. When
                // respuestaLog is "Error" no row matches, Rows[0] throws inside
                // guardarLogsDispensacion, and only an event-log entry results.
                String respuesta = guardarLogsDispensacion("U", sucursal, oficina, "", jsonRespuesta, respuestaLog, "", "");
            }
            catch
            {

            }
            // Uses the same quoted "error" text test as obtenerTablasReceta.
            if (!jsonRespuesta.Contains("'error'") && !jsonRespuesta.Contains("\"error\""))
            {
                // The authorization code returned here is what the caller passes on as the
                // autorizacion argument of dispensarRecetaReceta.
                respuestaAutorizacion respuestaExito = JsonConvert.DeserializeObject<respuestaAutorizacion>(jsonRespuesta);

                DataTable autorizacion = new DataTable();
                autorizacion.Columns.Add(new DataColumn("tipo"));
                autorizacion.Columns.Add(new DataColumn("mensaje"));
                DataRow drAutorizacion = autorizacion.NewRow();
                drAutorizacion["tipo"] = "AUTORIZACION";
                drAutorizacion["mensaje"] = respuestaExito.codigo_autorizacion;
                autorizacion.Rows.Add(drAutorizacion);

                return autorizacion;
            }
            else
            {
                // Built from the same two error shapes, tried in the same order, as in
                // obtenerTablasReceta.
                DataTable respuestaError = new DataTable();
                respuestaError.Columns.Add(new DataColumn("tipo"));
                respuestaError.Columns.Add(new DataColumn("mensaje"));
                DataRow drError = respuestaError.NewRow();
                try
                {
                    RespuestaError respuestaErrores = JsonConvert.DeserializeObject<RespuestaError>(jsonRespuesta);
                    drError["tipo"] = "ERROR";
                    drError["mensaje"] = respuestaErrores.error.error + " - " + respuestaErrores.error.message;
                }
                catch (Exception)
                {
                    RespuestaError2 respuestaErrores = JsonConvert.DeserializeObject<RespuestaError2>(jsonRespuesta);
                    drError["tipo"] = "ERROR";
                    drError["mensaje"] = respuestaErrores.detalle;
                }
                respuestaError.Rows.Add(drError);
                return respuestaError;

            }


        }

        /// <summary>
        /// Confirms the dispensation of an authorized prescription and returns a one-row
        /// tipo/mensaje table: OK with mensaje_autorizacion, or ERROR with the service message.
        /// </summary>
        public DataTable dispensarRecetaReceta(String receta, int autorizacion, int farmacia_id, String numero_orden, String cedula_cajero, String cajero, String observacion, int fuente_datos
            , String cedula_receptor, String receptor, decimal valor_total)
        {
            String errores = "";
            EnvioDispensacion envioDispensacion = new EnvioDispensacion();
            envioDispensacion.receta_oid = receta;
            envioDispensacion.codigo_autorizacion = autorizacion;
            envioDispensacion.farmacia_id = farmacia_id;
            envioDispensacion.numero_orden = numero_orden;
            envioDispensacion.identificacion_dispensador = cedula_cajero;
            envioDispensacion.dispensador = cajero;
            envioDispensacion.observacion = observacion;
            envioDispensacion.identificador_receptor = cedula_receptor;
            envioDispensacion.receptor = receptor;
            envioDispensacion.valor_total = valor_total;

            // Resolves the Dispensar method row; the encryption and endpoint handling match
            // validarReceta.
            dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Dispensar'";
            DataTable dtmetodo = dt_metodos.DefaultView.ToTable();
            dt_metodos.DefaultView.RowFilter = "";
            String encripta = dtmetodo.Rows[0]["mse_encriptacion"].ToString();
           
            String servicio = dtmetodo.Rows[0]["mse_servicio"].ToString();
            if (!servicio.Trim().Equals("")) ws_ventaCon.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + servicio + "/ws_puntoventa/ws_pventa.asmx");

            // Takes the server time through the SOAP client, moves it forward five hours and
            // writes it with a literal .000Z suffix, so 10:30:15 becomes T15:30:15.000Z.
            // InvariantCulture keeps the digits and separators the same whatever the machine's
            // locale.
            envioDispensacion.fecha_dispensacion = ws_ventaCon.LN_GENERAL_ObtenerFecha().AddHours(5).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ".000Z";


            // Same envelope rule as validarReceta: the plain JSON is kept for the log, and the
            // wrapped or plain form goes out on the wire.
            String envioSinEncriptar = "";
            String variablejson = "";
            if (encripta != null && !encripta.Equals(""))
            {
                envioSinEncriptar = Newtonsoft.Json.JsonConvert.SerializeObject(envioDispensacion);
                variablejson = encr.Encrypt(envioSinEncriptar, encripta);
                EnvioSeguridad envioFinal = new EnvioSeguridad();
                envioFinal.data = variablejson;
                variablejson = Newtonsoft.Json.JsonConvert.SerializeObject(envioFinal);
            }
            else
            {
                envioSinEncriptar = Newtonsoft.Json.JsonConvert.SerializeObject(envioDispensacion);
                variablejson = Newtonsoft.Json.JsonConvert.SerializeObject(envioDispensacion);
            }

            String respuestaLog = "";
            try
            {
                // Logged with action DISPENSAR before the call; the returned code links the later
                // update.
                respuestaLog = guardarLogsDispensacion("I", sucursal, oficina, envioSinEncriptar, "", "", receta, "DISPENSAR");
              }
            catch
            {

            }

            String jsonRespuesta = ws_ventaCon.ConfirmarRecetaDispensacion(Convert.ToInt32(dtmetodo.Rows[0]["mse_id_metodo"].ToString()),
                dtmetodo.Rows[0]["mse_url_metodo"].ToString(), dtmetodo.Rows[0]["mse_tipo_metodo"].ToString(), dt_metodos, dt_parametros, dt_cabeceras, dt_puntos, urlServicio, variablejson);

            try
            {
                if (encripta != null && !encripta.Equals(""))
                {
                    RespuestaEncripta respuestaCifrada = JsonConvert.DeserializeObject<RespuestaEncripta>(jsonRespuesta);
                    if (respuestaCifrada.data != null)
                        jsonRespuesta = encr.Decrypt(respuestaCifrada.data, encripta);
                    else
                        jsonRespuesta = encr.Decrypt(respuestaCifrada.error, encripta);

                }
            }
            catch (Exception)
            {

            }


            try
            {
                // Stores the decrypted reply on the row inserted above; this depends on
                // respuestaLog holding a real sequential code.
                String respuesta = guardarLogsDispensacion("U", sucursal, oficina, "", jsonRespuesta, respuestaLog, "", "");
             }
            catch
            {

            }
            // The same text test picks success or error; on success only mensaje_autorizacion is
            // surfaced.
            if (!jsonRespuesta.Contains("'error'") && !jsonRespuesta.Contains("\"error\""))
            {
                RespuestaDispensar respuestaExito = JsonConvert.DeserializeObject<RespuestaDispensar>(jsonRespuesta);

                DataTable dispensado = new DataTable();
                dispensado.Columns.Add(new DataColumn("tipo"));
                dispensado.Columns.Add(new DataColumn("mensaje"));
                DataRow drDispensado = dispensado.NewRow();
                drDispensado["tipo"] = "OK";
                drDispensado["mensaje"] = respuestaExito.mensaje_autorizacion;
                dispensado.Rows.Add(drDispensado);

                return dispensado;
            }
            else
            {
                DataTable respuestaError = new DataTable();
                respuestaError.Columns.Add(new DataColumn("tipo"));
                respuestaError.Columns.Add(new DataColumn("mensaje"));
                DataRow drError = respuestaError.NewRow();
                try
                {
                    RespuestaError respuestaErrores = JsonConvert.DeserializeObject<RespuestaError>(jsonRespuesta);
                    drError["tipo"] = "ERROR";
                    drError["mensaje"] = respuestaErrores.error.error + " - " + respuestaErrores.error.message;
                }
                catch (Exception)
                {
                    RespuestaError2 respuestaErrores = JsonConvert.DeserializeObject<RespuestaError2>(jsonRespuesta);
                    drError["tipo"] = "ERROR";
                    drError["mensaje"] = respuestaErrores.detalle;
                }
                respuestaError.Rows.Add(drError);
                return respuestaError;

            }

        }

        /// <summary>
        /// Sends a cancellation for a prescription and discards the service reply. Nothing is
        /// logged and nothing is returned, so a failure shows up only as an exception from the
        /// call.
        /// </summary>
        public void anularReceta(String receta, int establecimiento)
        {
            DataSet dsReceta = new DataSet();
            dsReceta.Tables.Clear();
            dt_metodos.DefaultView.RowFilter = "mse_nombre_metodo='Anular'";
            DataTable dtmetodo = dt_metodos.DefaultView.ToTable();
            dt_metodos.DefaultView.RowFilter = "";

            // Unlike the other operations, only the Anular method's parameters and headers are
            // sent, each filtered by mse_id_metodo. ToTable produces separate copies, so the
            // substitutions below leave dt_parametros untouched.
            dt_parametros.DefaultView.RowFilter = "pse_id_metodo=" + dtmetodo.Rows[0]["mse_id_metodo"].ToString();
            DataTable dtparametro = dt_parametros.DefaultView.ToTable();
            dt_parametros.DefaultView.RowFilter = "";

            dt_cabeceras.DefaultView.RowFilter = "cse_id_metodo=" + dtmetodo.Rows[0]["mse_id_metodo"].ToString();
            DataTable dtheader = dt_cabeceras.DefaultView.ToTable();
            dt_cabeceras.DefaultView.RowFilter = "";

            // Each parameter value has @num_receta and @establecimiento replaced; for example,
            // "r=@num_receta&e=@establecimiento" with 123 and 9 becomes "r=123&e=9".
            for (int i = 0; i < dtparametro.Rows.Count; i++)
            {
                dtparametro.Rows[i]["pse_valor_parametro"] = dtparametro.Rows[i]["pse_valor_parametro"].ToString().Replace("@num_receta", receta).Replace("@establecimiento", establecimiento.ToString()); ;
            }

            // This call takes the method table, the filtered parameters and headers, and
            // urlServicio, but not dt_puntos.
            String jsonRespuesta = ws_ventaCon.anularRecetaDispensacion(Convert.ToInt32(dtmetodo.Rows[0]["mse_id_metodo"].ToString()),
                dtmetodo.Rows[0]["mse_url_metodo"].ToString().Replace("@num_receta", receta), dtmetodo.Rows[0]["mse_tipo_metodo"].ToString(), dt_metodos, dtparametro, dtheader, urlServicio);
        }

        /// <summary>
        /// Encrypts UTF-8 text with AES in CBC mode and returns it as Base64. The key is the full
        /// SHA-256 of the password and the IV is 16 zero bytes, so the same text and password
        /// always give the same output. A failure inside the inner block returns an empty string,
        /// and an earlier failure returns the exception message, so the result may be an error text
        /// rather than ciphertext.
        /// </summary>
        public String EncryptStringToBytes_Aes(string plainText, string password)
        {
            try
            {
                //Create a new instance of the Aes
                //class.  This generates a new key and initialization 
                //vector (IV).
                Aes myAes = Aes.Create();

                myAes.Mode = CipherMode.CBC;
                SHA256 sha256 = SHA256.Create();
                byte[] passwordBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(password));
                byte[] initVectorBytes = new byte[16];
                byte[] key = new byte[32];
                // SHA-256 yields exactly 32 bytes, so the copy takes the whole hash and gives AES
                // a 256-bit key.
                Array.Copy(passwordBytes, 0, key, 0, 32);
                myAes.Key = key;
                myAes.IV = initVectorBytes;
                // Create an encryptor to perform the stream transform.
                MemoryStream memoryStream = new MemoryStream();
                ICryptoTransform encryptor = myAes.CreateEncryptor();
                CryptoStream cryptoStream = new CryptoStream(memoryStream,
                    encryptor, CryptoStreamMode.Write);

                string textoEncriptado = String.Empty;
                try
                {
                    //Convert the data to a byte array.
                    byte[] textoArreglo = Encoding.UTF8.GetBytes(plainText);
                    //Write all data to the crypto stream and flush it.
                    cryptoStream.Write(textoArreglo, 0, textoArreglo.Length);
                    // Writes the final padded block; without it the last block would be missing
                    // from memoryStream.
                    cryptoStream.FlushFinalBlock();
                    // Get encrypted array of bytes.
                    byte[] encrypted = memoryStream.ToArray();
                    //Cerramos stream
                    memoryStream.Close();
                    cryptoStream.Close();
                    //Convertimos a base 64
                    textoEncriptado = Convert.ToBase64String(encrypted, 0, encrypted.Length);
                }
                catch (Exception)
                {
                    memoryStream.Close();
                    cryptoStream.Close();
                }

                //Devolvemos el string encriptado
                return textoEncriptado;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Decrypts Base64 ciphertext with AES in ECB mode using a 16-byte key taken from the
        /// password's SHA-256, and returns UTF-8 text. Any exception, including bad Base64, is
        /// returned as its message instead of being thrown.
        /// </summary>
        public String DecryptStringFromBytes_Aes(string cipherText, string password)
        {
            try
            {
                // Create a new instance of the Aes
                // class.  This generates a new key and initialization 
                // vector (IV).
                Aes myAes = Aes.Create();
                // ECB uses no IV, so none is assigned.
                myAes.Mode = CipherMode.ECB;
                SHA256 sha256 = SHA256.Create();
                // Stores the full 32-byte hash in the key field on every call; only its first 16
                // bytes are copied into key1, which gives AES a 128-bit key.
                key = sha256.ComputeHash(Encoding.UTF8.GetBytes(password));
                byte[] key1 = new byte[16];
                Array.Copy(key, 0, key1, 0, 16);
                myAes.Key = key1;

                // Create a decrytor to perform the stream transform.
                MemoryStream memoryStream = new MemoryStream();
                ICryptoTransform decryptor = myAes.CreateDecryptor();
                CryptoStream cryptoStream = new CryptoStream(memoryStream,
                    decryptor, CryptoStreamMode.Write);

                //Inicializamos el string a devolver
                string textoOriginal = String.Empty;
                try
                {
                    //Convertimos el texto encriptado a bytes
                    byte[] textoArreglo = Convert.FromBase64String(cipherText);
                    //Escirbimos todos los datos en el stream case y lo limpiamos
                    cryptoStream.Write(textoArreglo, 0, textoArreglo.Length);
                    // Checks and removes the padding, so a wrong password or damaged input usually
                    // throws here. The finally block still closes the streams, and the outer catch
                    // returns the message.
                    cryptoStream.FlushFinalBlock();
                    //Obtenemos un arreglo de la informacion solicitada
                    byte[] decrypted = memoryStream.ToArray();
                    textoOriginal = Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
                }
                finally
                {
                    //Limpiamos 
                    memoryStream.Close();
                    cryptoStream.Close();
                }
                //Devolvemos el string solicitado
                return textoOriginal;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes to tbl_RegistroLogs in one of two modes. Estado "I" inserts a new row and returns
        /// its sequential code; "U" finds the row by secuencialLog and stores the reply and
        /// modification time. On any failure it writes details to the Application event log under
        /// source DISPENSACION and returns "Error".
        /// </summary>
        public String guardarLogsDispensacion(String estado, String sucursal, String oficina, String logEnviado, String logRespuesta, String secuencialLog, String receta, String accion)
        {
            DateTime fechaSistema = facturaPV.ObtenerFecha();
            DataTable dtRegistroLogs = new DataTable();
            DataSet dsRegistroLogs = new DataSet();
            dsRegistroLogs.Tables.Clear();
            // Starts at 1, so the id stays usable when the maximum cannot be read.
            int secuencia = 1;
            String resultado = "OK";
            try
            {
                if (estado.Equals("I"))
                {
                    // top(0) returns only the column layout, giving an empty table with the real
                    // schema. The full table name is carried into the DataSet passed to
                    // GrabarDataSet.
                    dtRegistroLogs = facturaPV.EjecutarConsulta(" select top(0) * from EasyGestionEmpresarial.gob.tbl_RegistroLogs with(nolock) ");
                    dtRegistroLogs.TableName = "EasyGestionEmpresarial.gob.tbl_RegistroLogs";
                    dtRegistroLogs.PrimaryKey = new DataColumn[] { dtRegistroLogs.Columns["rlg_id_log"] };
                    try
                    {
                        // The next id is the current maximum plus one, or 1 when the table is
                        // empty.
                        secuencia = Convert.ToInt32(facturaPV.EjecutarConsulta("select isnull( max(rlg_id_log),0) as secuencia from EasyGestionEmpresarial.gob.tbl_RegistroLogs with(nolock) ").Rows[0]["secuencia"].ToString()) + 1;
                    }
                    catch
                    {

                    }
                    // The code is DM000 followed by the id with no padding: id 7 gives DM0007 and
                    // id 1234 gives DM0001234.
                    secuencialLog = "DM000" + secuencia.ToString();
                    DataRow dr = dtRegistroLogs.NewRow();
                    dr["rlg_id_log"] = secuencia;
                    dr["rlg_sucursal"] = sucursal;
                    dr["rlg_oficina"] = oficina;
                    dr["rlg_json_enviado"] = logEnviado;
                    dr["rlg_json_recibido"] = logRespuesta;
                    dr["rlg_fecha_registra"] = fechaSistema;
                    // The modification date starts at a fixed value that the update pass later
                    // replaces.
                    dr["rlg_fecha_modifica"] = Convert.ToDateTime("1900-01-01");
                    dr["rlg_secuencial_log"] = secuencialLog;
                    dr["rlg_num_receta"] = receta;
                    dr["rlg_accion"] = accion;
                    dr["envio_pos"] = "A";
                    dtRegistroLogs.Rows.Add(dr);
                    // SetAdded only works on Unchanged rows, so AcceptChanges runs first. This
                    // leaves each row marked Added, which is the state that flags it for
                    // insertion.
                    dtRegistroLogs.AcceptChanges();
                    foreach (DataRow row in dtRegistroLogs.Rows)
                    {
                        row.AcceptChanges();
                        row.SetAdded();
                    }
                }
                else if (estado.Equals("U"))
                {
                    // Looks the row up by sequential code with quotes doubled. If nothing matches,
                    // Rows[0] throws and the catch below logs it.
                    dtRegistroLogs = facturaPV.EjecutarConsulta("select * from EasyGestionEmpresarial.gob.tbl_RegistroLogs with(nolock) where rlg_secuencial_log='" + (secuencialLog ?? "").Replace("'", "''") + "'");
                    dtRegistroLogs.TableName = "EasyGestionEmpresarial.gob.tbl_RegistroLogs";
                    dtRegistroLogs.PrimaryKey = new DataColumn[] { dtRegistroLogs.Columns["rlg_id_log"] };
                    dtRegistroLogs.Rows[0]["rlg_json_recibido"] = logRespuesta;
                    dtRegistroLogs.Rows[0]["rlg_fecha_modifica"] = fechaSistema;
                    dtRegistroLogs.Rows[0]["envio_pos"] = "A";
                    // Same pattern with SetModified, which also requires Unchanged rows and leaves
                    // the row flagged for update.
                    dtRegistroLogs.AcceptChanges();
                    foreach (DataRow row in dtRegistroLogs.Rows)
                    {
                        row.AcceptChanges();
                        row.SetModified();
                    }
                }

                dsRegistroLogs.Tables.Add(dtRegistroLogs);
 
                // Only the exact string "OK" counts as success. Insert mode returns the new code,
                // and update mode returns the code it was given.
                resultado = facturaPV.GrabarDataSet(dsRegistroLogs);
                if (resultado.Equals("OK"))
                {
                    return secuencialLog;
                }
                else
                {
                    // An exception here, for example when the event source cannot be created,
                    // falls to the catch below, which repeats the same steps.
                    System.Diagnostics.EventLog objLog = new System.Diagnostics.EventLog();
                    if (!System.Diagnostics.EventLog.SourceExists("DISPENSACION"))
                        System.Diagnostics.EventLog.CreateEventSource("DISPENSACION", "Application");

                    objLog.Source = "DISPENSACION";
                    // Entries are written as Information even though they record failures.
                    objLog.WriteEntry("Respuesta: "+resultado, System.Diagnostics.EventLogEntryType.Information);
                    if (estado.Equals("I"))
                    {
                        objLog.WriteEntry("Json Enviado: " + logEnviado, System.Diagnostics.EventLogEntryType.Information);
                    }
                    else if (estado.Equals("U"))
                    {
                        objLog.WriteEntry("Secuencial: " + secuencialLog + " - JSon Recibido: " + logRespuesta, System.Diagnostics.EventLogEntryType.Information);
                    }
                    return "Error";
                }
            }
            catch (Exception ex)
            {
                // If event logging fails here too, the exception leaves the method; every caller
                // shown wraps these calls in an empty catch.
                System.Diagnostics.EventLog objLog = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("DISPENSACION"))
                    System.Diagnostics.EventLog.CreateEventSource("DISPENSACION", "Application");

                objLog.Source = "DISPENSACION";
                objLog.WriteEntry("Respuesta: " + ex.Message, System.Diagnostics.EventLogEntryType.Information);
                if (estado.Equals("I"))
                {
                    objLog.WriteEntry("Json Enviado: " + logEnviado, System.Diagnostics.EventLogEntryType.Information);
                }
                else if (estado.Equals("U"))
                {
                    objLog.WriteEntry("Secuencial: " + secuencialLog + " - JSon Recibido: " + logRespuesta, System.Diagnostics.EventLogEntryType.Information);
                }
                return "Error";
            }

        }




    }


}
