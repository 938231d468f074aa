/*
 * Adds point-of-sale helpers to FacturacionPV and defines the data classes for an image monitor
 * payload. The helpers cover several jobs: checking whether a product may be transferred, saving
 * automatic transfers locally or through the ws_pventa SOAP service, reading the monthly limits
 * for justifying shortages, booking a motorbike courier with Renvovel and logging the booking,
 * building a Servientrega guide request, checking restricted discounts and mobile numbers, and
 * querying telemedicine promotions. Most queries go through the shared EjecutarConsulta or
 * EjecutarConsultaMatriz, and ObtenerFecha supplies the current time. Errors are mostly reported
 * as return values rather than exceptions: strings starting with "ERROR|", "N" or an exception
 * message, or an empty DataTable. The Renvovel credentials live in instance fields, so they carry
 * over from one booking call to the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EstructuraRecetaElectronica;
using LogicaNegocios_PV;
using System.Globalization;
using LogicaNegociosPV.Proxy.Clases.Servientrega;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        #region Validaciones Transferencias
        /// <summary>
        /// Returns "OK" when the product passes both checks, and otherwise returns a message for
        /// the user. The exclusion check runs first, and the state check runs only when the product
        /// is not excluded. A validator result counts as a hit when it is longer than three
        /// characters and is not "Error". For example, "OK", "" and "Error" all pass. Any exception
        /// returns its message, which will not equal "OK".
        /// </summary>
        public string pasaValidacionesParametrizaciones(string codProd, string tipoTransf)
        {
            string resExcluidos = "";
            string resEstados = "";
            try
            {
                string mensaje = "OK";

                //VALIDAR EXCLUIDOS DE LAS TRANSFERENCIAS
                resExcluidos = validarExcluidosTransferencias(codProd);

                // Because "Error" is treated as no hit, a failed exclusion lookup moves on to the
                // state check instead of blocking the transfer.
                if (resExcluidos.Length > 3 && !resExcluidos.Equals("Error"))
                {
                    string[] campos = resExcluidos.Split('|');

                    // A hit is read as pipe-separated fields with the product name in field 1. For
                    // example, "X|PARACETAMOL" names PARACETAMOL. With no pipe, the message uses
                    // the code that was passed in.
                    if (campos.Length > 1)
                        mensaje = "Estimado usuario, el producto " + campos[1].ToString() + " se encuentra excluido para realizar la transferencia. ";
                    else
                        mensaje = "Estimado usuario, el producto " + codProd + " se encuentra excluido para realizar la transferencia. ";
                }
                else
                {
                    //VALIDAR ESTADOS NO TRANSFERIBLES
                    resEstados = validarEstadosTransferencias(codProd, tipoTransf);

                    // Uses the same hit rule as the exclusion check, but this result carries the
                    // state in field 2. For example, "X|PARACETAMOL|CADUCADO" puts both the
                    // product and the state into the message.
                    if (resEstados.Length > 3 && !resEstados.Equals("Error"))
                    {
                        string[] campos = resEstados.Split('|');

                        if (campos.Length > 2)
                            mensaje = "Estimado usuario, el producto " + campos[1].ToString() + " tiene un estado (" + campos[2].ToString() + ") parametrizado como no transferible, motivo por el cual no es posible realizar la transferencia. ";
                        else
                            mensaje = "Estimado usuario, el producto " + codProd + " se encuentra dentro de los estados parametrizados como no transferibles, motivo por el cual no es posible realizar la transferencia. ";
                    }
                }                

                return mensaje;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region Transferencia Local Linux
        /// <summary>
        /// Chooses where the automatic transfer is saved. When UbicacionLogicaNegocio is "LOCAL",
        /// LN_Promociones runs in this process. Otherwise the SOAP service is called. When
        /// SD_esPedido is set, that call goes to the sd_ipServidorF host. Otherwise it uses the
        /// client's configured endpoint.
        /// </summary>
        public DataTable GuardarTransferenciaAutomatica1800(DataSet dsTablas, DateTime fecha)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                LogicaNegocios_PV.LN_Promociones objPromociones = new LogicaNegocios_PV.LN_Promociones();
                return objPromociones.GuardarDevolucionesTransferenciaAutomatica(dsTablas, fecha);
            }
            else
            {
                if (SD_esPedido)
                {
                    LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ws = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
                    ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                    return ws.LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(dsTablas, fecha);
                }
                else
                {
                    return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(dsTablas, fecha);
                }
            }
        }
        #endregion

        #region LIMITE PERIODICO DE MONTO DE FALTANTES
        /// <summary>
        /// Returns at most one row: the most recently registered ACTIVE limit for the office.
        /// Single quotes are doubled, and a null office is treated as an empty string. Any failure
        /// returns an empty table, which callers cannot tell apart from "no limit".
        /// </summary>
        public DataTable obtenerLimiteJustificaciones(string oficina)
        {
            try
            {
                string strSql = @"select top(1) ljf_id_limite, ljf_limite_asignado, ljf_habilita_justificacion, ljf_fecha_desde, ljf_fecha_hasta 
                                from EasyGEstionEmpresarial.par.tbl_LimiteJustificacionFaltantes with(nolock)
                                where ljf_estado='ACTIVO' and ljf_oficina='" + (oficina ?? "").Replace("'", "''") + "' order by ljf_fecha_registro desc";
                return EjecutarConsulta(strSql);
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Groups this month's rows by user and takes each user's largest accumulated sum. The
        /// month is matched both by number and by its Spanish name in upper case. For example,
        /// March gives 3 and "MARZO". The query has no year condition.
        /// </summary>
        public DataTable obtenerJustificacionesUsuario()
        {
            try
            {
                DateTime fechaActual = ObtenerFecha();
                string fechaMes = "";
                // The fixed es-ES culture makes the month name independent of the machine's
                // culture settings, so it matches the stored ujf_mes_letras.
                fechaMes = fechaActual.ToString("MMMM", System.Globalization.CultureInfo.CreateSpecificCulture("es-ES")).ToUpper();

                string strSql = @"select max(ujf_suma_limite) as limiteMaximo, ujf_usuario_faltante as Usuario 
                                from EasyGEstionEmpresarial.par.tbl_UsuariosJustificacionFaltantes with(nolock)
                                where ujf_mes_numero=" + Convert.ToInt32(fechaActual.Month).ToString() + @" and ujf_mes_letras='" + fechaMes + "' group by ujf_usuario_faltante";
                return EjecutarConsulta(strSql);
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// top(0) returns the table's columns with no rows, so callers get an empty template they
        /// can add rows to.
        /// </summary>
        public DataTable obtenerEstructuraUsuarioJustificacion()
        {
            string strSql = @"select top(0) * from EasyGEstionEmpresarial.par.tbl_UsuariosJustificacionFaltantes with(nolock)";
            return EjecutarConsulta(strSql);
        }

        /// <summary>
        /// Returns the next id, which is the current maximum plus one. ISNULL turns an empty table
        /// into 0, so the first id is 1, and a maximum of 41 gives 42. If the query returns no
        /// rows, the method also falls back to 1.
        /// </summary>
        public int obtenerMaxIdUsuariosJust()
        {
            string strSql = @"select ISNULL(max(ujf_id_usuario),0) as idMaximo from EasyGEstionEmpresarial.par.tbl_UsuariosJustificacionFaltantes with(nolock)";
            DataTable dt = EjecutarConsulta(strSql);

            if (dt != null && dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0].ToString()) + 1;
            else return 1;
        }
        #endregion

        #region .::. Envio por Motorizado Transferencia .::.
        /// <summary>
        /// Behaviour depends on tipo. "I" books a courier with Renvovel and logs a tracking row.
        /// "G" saves tracking rows supplied by the caller. Any other value returns "ERROR| Sin
        /// información.". On success the method returns whatever GrabarBarrasDescuento returns, and
        /// every failure becomes "ERROR|" plus a message.
        /// </summary>
        public string guardarTransferenciaRenvovelMotorizado(string oficinaOrigen, string oficinaDestino, string comprobanteTransf, string tipo, DataTable dtInformacion)
        {
            string idRenvovel = "";
            DataTable dt = new DataTable();

            try
            {
                if (tipo.Equals("I"))
                {
                    #region OBTENCION DE PARAMETROS
                    DataTable dtRenvovel = new DataTable();

                    // Requests the RENVOVEL settings by argument name. TIME is not in this list,
                    // so the TIME branch below fills horasRenvovel only if the lookup returns that
                    // row anyway.
                    dtRenvovel = Obtener_tbl_tablas("RENVOVEL", "APIKEY','RUC','EMAIL','URL','USER");

                    // If the lookup returns nothing, the Renvovel fields keep whatever values an
                    // earlier call left in them.
                    if (dtRenvovel != null && dtRenvovel.Rows.Count > 0)
                    {
                        try
                        {
                            foreach (DataRow row in dtRenvovel.Rows)
                            {
                                if (row["cx_argumento"].ToString().Equals("RUC"))
                                    rucRenvovel = row["tx_descripcion"].ToString();
                                else if (row["cx_argumento"].ToString().Equals("APIKEY"))
                                    apiKeyRenvovel = row["tx_descripcion"].ToString();
                                else if (row["cx_argumento"].ToString().Equals("EMAIL"))
                                    mailRenvovel = row["tx_descripcion"].ToString();
                                else if (row["cx_argumento"].ToString().Equals("URL"))
                                    urlRenvovel = row["tx_descripcion"].ToString();
                                else if (row["cx_argumento"].ToString().Equals("USER"))
                                    userRenvovel = row["tx_descripcion"].ToString();
                                else if (row["cx_argumento"].ToString().Equals("TIME"))
                                    horasRenvovel = row["tx_descripcion"].ToString();
                            }
                        }
                        catch
                        {
                            // Any failure while reading the settings clears all six fields
                            // together, so login is then tried with empty values rather than a mix
                            // of old and new ones.
                            rucRenvovel = "";
                            apiKeyRenvovel = "";
                            mailRenvovel = "";
                            urlRenvovel = "";
                            userRenvovel = "";
                            horasRenvovel = "";
                        }
                    }
                    #endregion

                    // The URL must be set on cm before the login and booking calls below.
                    cm.asignarUrl(urlRenvovel);

                    string[] puntos;

                    // Index 0 holds the origin office and index 1 the destination office.
                    puntos = new string[2];
                    puntos[0] = oficinaOrigen;
                    puntos[1] = oficinaDestino;

                    // Login uses the RUC, API key and email. Its jwtToken is needed to authorize
                    // the booking.
                    EstructuraRenvovel.RespuestaAccesoTransferencia responseAccesst = cm.registroLoginTransferencia(rucRenvovel, apiKeyRenvovel, mailRenvovel);

                    // A null response or status false stops the process before any booking is
                    // attempted.
                    if (responseAccesst != null && responseAccesst.status)
                    {
                        // If no USER setting is configured, the email is used as the user name.
                        if (userRenvovel.Length == 0)
                            userRenvovel = mailRenvovel;

                        EstructuraRenvovel.RespuestaEnvioDomicilioTransferencia envDom = cm.registroDomicilioTransferencia(responseAccesst.jwtToken, puntos, userRenvovel, "EC", comprobanteTransf);

                        if (envDom != null)
                        {
                            if (envDom.status)
                            {
                                // The booking id becomes sgm_codigo_externo, which links the
                                // tracking row to the external booking.
                                idRenvovel = envDom.bookingId.ToString();

                                // The empty template supplies the exact column set of the tracking
                                // table, so the new row matches it.
                                dt = EjecutarConsulta(@"select top 0 * from [EasyGestionEmpresarial].[log].[tbl_SeguimientoMotorizado] with(nolock) ");

                                DataRow row = dt.NewRow();
                                // The new row starts as GENERADO with empty driver fields, and
                                // every time column is set to the current time. sgm_id is written
                                // as 0.
                                row["sgm_id"] = 0;
                                row["id_comprobanteTransferencia"] = comprobanteTransf;
                                row["sgm_codigo_externo"] = idRenvovel;
                                row["sgm_fecha_envio"] = ObtenerFecha();
                                row["sgm_bookingStatus"] = "GENERADO";
                                row["sgm_bookingStatusName"] = "Generado";
                                row["sgm_driverId"] = "";
                                row["sgm_driverName"] = "";
                                row["sgm_driverMobileNumber"] = "";
                                row["sgm_driverTransport"] = "";
                                row["sgm_driverTransportModeName"] = "";
                                row["sgm_firstPointInitialTime"] = ObtenerFecha();
                                row["sgm_firstPointArrivalTime"] = ObtenerFecha();
                                row["sgm_lastPointArrivalTime"] = ObtenerFecha();
                                row["sgm_json_respuesta"] = "";
                                row["sgm_pointInitialTime"] = ObtenerFecha();
                                row["sgm_pointArrivalTime"] = ObtenerFecha();
                                row["sgm_tipo_motorizado"] = "";
                                dt.Rows.Add(row);
                                // The table name and the composite key on sgm_id and
                                // id_comprobanteTransferencia are set before the table is passed
                                // to GrabarBarrasDescuento.
                                dt.TableName = "log.tbl_SeguimientoMotorizado";
                                dt.PrimaryKey = new DataColumn[] { dt.Columns["sgm_id"], dt.Columns["id_comprobanteTransferencia"] };

                                return GrabarBarrasDescuento(dt);
                            }
                            else
                                return "ERROR|" + envDom.message.ToUpper();
                        }
                        else
                            return "ERROR|Sin información de Renvovel.";
                    }
                    else
                        return "ERROR|Sin conexión con Renvovel.";
                }
                else if (tipo.Equals("G"))
                {
                    // Copy lets the method set the name and key without changing the caller's
                    // table. dtInformacion must contain both key columns.
                    dt = dtInformacion.Copy();
                    dt.TableName = "log.tbl_SeguimientoMotorizado";
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["sgm_id"], dt.Columns["id_comprobanteTransferencia"] };

                    return GrabarBarrasDescuento(dt);
                }
                else
                    return "ERROR| Sin información.";
            }
            catch (Exception ex)
            {
                // This also catches a null tipo, because the Equals calls above throw on it.
                return "ERROR|" + ex.Message;
            }
        }
        #endregion

        #region Servientrega
        /// <summary>
        /// Copies every argument into a new Servientrega guide request, but only when tipo is
        /// exactly "peticion". Any other value returns an object with default field values. A null
        /// tipo throws, because there is no try block.
        /// </summary>
        public LogicaNegociosPV.Proxy.Clases.Servientrega.clsDatosPeticionGenerarGuia generarJsonPeticionServiEntrega(
            string tipo,
            int id_tipo_logistica,
            string detalle_envio_1,
            string detalle_envio_2,
            string detalle_envio_3,
            int id_ciudad_origen,
            int id_ciudad_destino,
            string id_destinatario_ne_cl,
            string razon_social_desti_ne,
            string nombre_destinatario_ne,
            string apellido_destinatar_ne,
            string direccion1_destinat_ne,
            string sector_destinat_ne,
            string telefono1_destinat_ne,
            string telefono2_destinat_ne,
            string codigo_postal_dest_ne,
            string id_remitente_cl,
            string razon_social_remite,
            string nombre_remitente,
            string apellido_remite,
            string direccion1_remite,
            string sector_remite,
            string telefono1_remite,
            string telefono2_remite,
            string codigo_postal_remi,
            int id_producto,
            string contenido,
            int numero_piezas,
            int valor_mercancia,
            int valor_asegurado,
            int largo,
            int ancho,
            int alto,
            double peso_fisico,
            string login_creacion,
            string password
            )
        {
            LogicaNegociosPV.Proxy.Clases.Servientrega.clsDatosPeticionGenerarGuia objMotorizado = new LogicaNegociosPV.Proxy.Clases.Servientrega.clsDatosPeticionGenerarGuia();

            if (tipo.Equals("peticion"))
            {
                objMotorizado.id_tipo_logistica = id_tipo_logistica;
                objMotorizado.detalle_envio_1 = detalle_envio_1;
                objMotorizado.detalle_envio_2 = detalle_envio_2;
                objMotorizado.detalle_envio_3 = detalle_envio_3;
                objMotorizado.id_ciudad_origen = id_ciudad_origen;
                objMotorizado.id_ciudad_destino = id_ciudad_destino;
                objMotorizado.id_destinatario_ne_cl = id_destinatario_ne_cl;

                objMotorizado.razon_social_desti_ne = razon_social_desti_ne;
                objMotorizado.nombre_destinatario_ne = nombre_destinatario_ne;
                objMotorizado.apellido_destinatar_ne = apellido_destinatar_ne;
                objMotorizado.direccion1_destinat_ne = direccion1_destinat_ne;
                objMotorizado.sector_destinat_ne = sector_destinat_ne;
                objMotorizado.telefono1_destinat_ne = telefono1_destinat_ne;
                objMotorizado.telefono2_destinat_ne = telefono2_destinat_ne;
                objMotorizado.codigo_postal_dest_ne = codigo_postal_dest_ne;
                objMotorizado.id_remitente_cl = id_remitente_cl;

                objMotorizado.razon_social_remite = razon_social_remite;
                objMotorizado.nombre_remitente = nombre_remitente;
                objMotorizado.apellido_remite = apellido_remite;
                objMotorizado.direccion1_remite = direccion1_remite;
                objMotorizado.sector_remite = sector_remite;
                objMotorizado.telefono1_remite = telefono1_remite;
                objMotorizado.telefono2_remite = telefono2_remite;
                objMotorizado.codigo_postal_remi = codigo_postal_remi;

                objMotorizado.id_producto = id_producto;
                objMotorizado.contenido = contenido;
                objMotorizado.numero_piezas = numero_piezas;
                objMotorizado.valor_mercancia = valor_mercancia;
                objMotorizado.valor_asegurado = valor_asegurado;
                objMotorizado.largo = largo;
                objMotorizado.ancho = ancho;
                objMotorizado.alto = alto;
                objMotorizado.peso_fisico = peso_fisico;
                objMotorizado.login_creacion = login_creacion;
                objMotorizado.password = password;
            }

            return objMotorizado;
        }
        #endregion

        #region CONTROL AMBIENTE RECETAS ELECTRONICAS
        /// <summary>
        /// Returns the first row of tbl_ambiente. With no ORDER BY, the row chosen is unspecified
        /// if the table holds several. Any failure returns an empty table.
        /// </summary>
        public DataTable obtenerDatoAmbiente()
        {
            try
            {
                string strSql = @"SELECT top(1) * FROM [EasyGestionEmpresarial].[dbo].[tbl_ambiente] with(nolock)";
                return EjecutarConsulta(strSql);
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }
        #endregion

        #region Prestacion Externa

        /// <summary>
        /// Forwards the call to the SOAP service at the client's configured endpoint. There is no
        /// local branch and no catch, so service errors reach the caller.
        /// </summary>
        public object[] ejecutarMetodoPrestacionExterna(string metodo, string referencia, DataTable dt_reemplazo, DataTable dt_headers, DataTable dt_param)
        {
            LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient ws = new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient();
            return ws.ejecutarMetodoPrestacionExterna(metodo, referencia, dt_reemplazo, dt_headers, dt_param);
        }

        #endregion

        #region VALIDACION DESCUENTO RESTRINGIDO
        /// <summary>
        /// Returns "RD" when either the article flag or the special-discount flag in the complement
        /// table is "S". It returns "N" in every other case, including an unknown product and a
        /// failed query.
        /// </summary>
        public string obtenerRestringidoProducto(string producto)
        {
            try
            {
                string resultado = "N";
                string strSql = @"select art.RESTRINGIDO_DSCTOS, arc.arc_restringido_descuento_especial from [EasyGestionEmpresarial].[dbo].[tbl_Articulos] as art with(nolock) 
                                left join [EasyGestionEmpresarial].[dbo].[SI_Articulo_Complemento] as arc with(nolock) on art.codigo = arc.arc_codigo
                                where art.codigo='" + (producto ?? "").Replace("'", "''") + "'";

                DataTable dt_valida = EjecutarConsulta(strSql);

                // The LEFT JOIN keeps articles that have no complement row. The missing flag reads
                // as DBNull, whose ToString is "", so only RESTRINGIDO_DSCTOS can mark such an
                // article.
                if (dt_valida != null && dt_valida.Rows.Count > 0)
                {
                    if (dt_valida.Rows[0]["RESTRINGIDO_DSCTOS"].ToString().Equals("S") || dt_valida.Rows[0]["arc_restringido_descuento_especial"].ToString().Equals("S"))
                        resultado = "RD";
                    else
                        resultado = "N";
                }
                else
                    return "N";

                return resultado;
            }
            catch
            {
                return "N";
            }
        }
        #endregion

        #region 1800 CONSULTA USUARIOS DE PROFORMAS

        /// <summary>
        /// Lists users who hold the SD sm_nuevo permission, leaving out the unlinked profile, the
        /// Perfiles group and one specific short name. The query runs only when
        /// MetodoVerificarConeccionMatriz reports a connection. Otherwise, or on any error, the
        /// result is an empty table.
        /// </summary>
        public DataTable obtenerUsuarios1800Proformas()
        {
            try
            {
                if (MetodoVerificarConeccionMatriz())
                {
                    // The Informacion column joins the upper-cased short name and the full name
                    // with " | ", for example "JPEREZ | Juan Perez".
                    string strSql = @"select Upper(usu.NombreCorto) +' | ' + Nombre + ' ' + Apellido as Informacion, Upper(usu.NombreCorto) as NombreCorto, Nombre + ' ' + Apellido as Nombres, Cedula, Email, Perfil_Referencia 
                                from EasySeguridad.dbo.Usuarios as usu with(nolock) 
                                inner join EasySeguridad.dbo.Atribuciones as atr with(nolock) on usu.NombreCorto = atr.NombreCorto
                                where atr.Aplicacion='SD' and atr.Transaccion='sm_nuevo' and usu.Perfil_Referencia <>'prf_DESVINCULADO' and usu.Grupo <> 'Perfiles' and usu.NombreCorto <> 'P1800BC' ";
                    return EjecutarConsultaMatriz(strSql);
                }
                return new DataTable();
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        #endregion

        #region VALIDACION NUMERO CELULAR
        /// <summary>
        /// Returns "S|" plus the first number that is exactly 10 characters long and starts with
        /// "09", checking num1 before num2. Otherwise it returns "N". Only the length and the
        /// prefix are checked. For example, num1 "022345678" fails on length, so num2 "0991234567"
        /// gives "S|0991234567".
        /// </summary>
        public string validarCelular(string num1, string num2)
        {
            try
            {
                if (num1.Length == 10)
                {
                    string val_cel = num1.ToString().Substring(0, 2);

                    if (val_cel.Equals("09"))
                        return "S|" + num1;
                }

                // A null num1 throws before num2 is checked, and the catch then returns "N". A
                // null num2 causes no error when num1 already matched.
                if (num2.Length == 10)
                {
                    string val_cel = num2.ToString().Substring(0, 2);

                    if (val_cel.Equals("09"))
                        return "S|" + num2;
                }

                return "N";
            }
            catch
            {
                return "N";
            }
        }
        #endregion

        #region PAGO ELECTRONICO DE UNA
        /// <summary>
        /// Each DeUna method opens a new SOAP client on the configured endpoint and returns the
        /// service's string unchanged. None of them catch errors.
        /// </summary>
        public string PeticionPagoDeUna(string qrTypeDeUna, decimal amount, string detail, string formatEnvioTypeDeUna, string strSucursal, string strOficina, string strCaja, string strNombreOficina)
        {
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().PeticionPagoDeUna(qrTypeDeUna, amount, detail, formatEnvioTypeDeUna, strSucursal, strOficina, strCaja, strNombreOficina);
        }

        public string ConsultaPagoDeUna(string idTransacionReference, string idType, string strSucursal, string strOficina, string strCaja, string serieFactura)
        {
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ConsultaPagoDeUna(idTransacionReference, idType, strSucursal, strOficina, strCaja, serieFactura);
        }

        public string validarNumeroTransferencia(string numeroTransf, string strOficina, string strCaja, string serieFact)
        {
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().validarNumeroTransferencia(numeroTransf, strOficina, strCaja, serieFact);
        }

        public string ReversoPagoDeUna(string serieFact, string oficina)
        {
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().ReversoPagoDeUna(serieFact, oficina);
        }
        #endregion

        #region TELEMEDICINA
        /// <summary>
        /// Finds promotions whose code contains the given text, excluding cancelled ones and names
        /// containing PRUEBA. Single quotes are doubled, but % and _ in the input still act as LIKE
        /// wildcards. The query runs on the central database through the LNK_SRV10 linked server.
        /// </summary>
        public DataTable ObtenerPromociones(string codigopromo)
        {            
            string strSql = @"SELECT pro_codigo, pro_nombre, pro_fecha_inicio, pro_fecha_fin FROM  [LNK_SRV10].[ITE_PromocionesCatalogo].[prom].[tbl_Promociones] with(nolock) WHERE pro_estado_promocion <> 'CANCELLED' AND pro_nombre NOT LIKE '%PRUEBA%' AND pro_codigo LIKE '%" + (codigopromo ?? "").Replace("'", "''") + "%';";

            return EjecutarConsultaMatriz(strSql);
        }

        public DataTable ObtenerFarmaciasParticipantes(string codigopromo)
        {           
            // The WHERE condition on P.fap_codigo_promocion drops offices with no invoice for the
            // promotion, so only active, migrated offices that have coupons are listed.
            // Contador_Cupones counts those invoices per office.
            string strSql = @"SELECT O.Oficina, O.nombre, P.fap_codigo_promocion, COUNT(P.fap_oficina) AS Contador_Cupones FROM [EasygestionEmpresarial].[dbo].[Oficina] O LEFT JOIN [ITE_BasesLog].[promo].[tbl_FacturaPromociones] P ON O.Oficina = P.fap_oficina INNER JOIN [LNK_SRV10].[bdgeneral].[dbo].[OFICINA_IP_SERVER] serv ON O.Oficina = serv.oficina COLLATE SQL_Latin1_General_CP1_CI_AS WHERE P.fap_codigo_promocion = '" + (codigopromo ?? "").Replace("'", "''") + "' AND O.estado <> 'I' AND serv.migrada = 1 GROUP BY O.Oficina, O.nombre, P.fap_codigo_promocion ORDER BY O.Oficina;";
            
            return EjecutarConsultaMatriz(strSql);                        
        }

        public DataTable ObtenerClientesParticipates(string codigopromo, string oficina)
        {            
            // Invoices are joined to confirmed transactions by client id, so a client with several
            // confirmed transactions produces one row per transaction for each invoice.
            string strSql = @"SELECT fp.fap_oficina, ofi.Nombre AS Nombre_Oficina, fp.fap_serie_factura, fp.fap_codigo_promocion, fp.fap_fecha_factura, fp.fap_serie_factura, fp.fap_numero_idcliente, st.trc_valor_pago FROM ITE_BasesLog.promo.tbl_FacturaPromociones fp INNER JOIN ITE_BasesLog.sxp.tbl_TransaccionesConfirmadas st ON fp.fap_numero_idcliente = st.trc_id_cliente INNER JOIN EasygestionEmpresarial.dbo.Oficina ofi ON fp.fap_oficina = ofi.Oficina WHERE fp.fap_codigo_promocion = '" + (codigopromo ?? "").Replace("'", "''") + "' AND fp.fap_oficina = '" + (oficina ?? "").Replace("'", "''") + "'";
            
            return EjecutarConsultaMatriz(strSql);            
        }
        #endregion
    }

    #region MONITOR DE IMAGEN
    /// <summary>
    /// Top-level payload for the image monitor. MonitorInformation starts as an empty list, while
    /// DatosMonitor stays null until it is assigned.
    /// </summary>
    public class Monitor
    {
        public List<Procesos> MonitorInformation = new List<Procesos>();
        public List<DatosJsonMonitor> DatosMonitor { get; set; }
    }

    /// <summary>
    /// Holds the data for one process as string key/value pairs.
    /// </summary>
    public class Procesos
    {
        public IDictionary<string, string> Proceso { get; set; }
    }

    /// <summary>
    /// Describes one customer's purchase for the monitor: customer data, normal and total prices,
    /// the savings, store names, and lists of product lines and messages. Nothing in this class
    /// calculates valorAhorro from the two prices.
    /// </summary>
    public class DatosJsonMonitor
    {
        public string codigoCliente { get; set; }
        public string nombreCliente { get; set; }
        public string generoCliente { get; set; }
        public double precioNormal { get; set; }
        public double precioTotal { get; set; }
        public double valorAhorro { get; set; }
        public string nombreSucursal { get; set; }
        public string nombreFarmacia { get; set; }
        public IList<Detalles> Detalles { get; set; }
        public IList<Mensajes> Mensajes { get; set; }
    }

    /// <summary>
    /// One product line, with its code, description and integer quantity.
    /// </summary>
    public class Detalles
    {
        public string codigoProducto { get; set; }
        public string descripcionProducto { get; set; }
        public int cantidad { get; set; }
    }

    /// <summary>
    /// One message to display. All fields are strings, including the tieneImagen flag, and
    /// nombreImagen with directorioImagen locate the image.
    /// </summary>
    public class Mensajes
    {
        public string tipoMensaje { get; set; }
        public string secuencial { get; set; }
        public string descripcionMensaje { get; set; }
        public string idPromocion { get; set; }
        public string tieneImagen { get; set; }
        public string nombreImagen { get; set; }
        public string directorioImagen { get; set; }
        public string observacion { get; set; }
    }
    #endregion
}
