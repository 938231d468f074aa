/*
 * Provides data access for gift cards on top of ADGenerico. Most methods read or write a single
 * table: the next header id, searches over card-code headers and details, inserts and updates of
 * quota and expiry rows, and the list of card types. grabarAperturaCajaTR posts a gift-card sale
 * in several steps: it writes a return header and its details, builds and saves kardex tables
 * through the kardex proxy, inserts one balance row per card, saves the payment tables, increments
 * a sequence and commits. Readers assign ComandoSelect and then call Recuperar, while writers
 * assign ComandoUpdate and call EjecutarNoQuery, or call Grabar with a whole DataTable. Because
 * each query overwrites these shared command properties, every CrearComando must stay right before
 * the call that uses it. Failures are caught inside each method and come back as null, false or
 * the exception message rather than being thrown.
 */
using System;
using System.Collections.Generic; //referencia para poder usar los List<>
using EasySoft.LogicaDatos;                //using para herencia 
using EasySoft.Excepciones;                //using para Excepciones
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;

namespace LogicaDatos_PV
{
    /// <summary>
    /// Inherits command, transaction and save helpers from ADGenerico. The constructor passes
    /// aplicacion and basedatos to the base class and keeps its own copies, which
    /// grabarAperturaCajaTR uses to build an LD_Promociones instance on the same pair.
    /// </summary>
    public class LD_TarjetaRegalo : ADGenerico
    {
        string aplicacion = "";
        string baseDatos = "";
        /// <summary>
        /// Built with "PUNTOVENTA" when the object is created, and built again inside
        /// grabarAperturaCajaTR before each kardex run, so no kardex state carries over from one
        /// sale to the next.
        /// </summary>
        LogicaNegociosRecepcionProxy.KardexProxy krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");

        public LD_TarjetaRegalo(string aplicacion, string basedatos) : base(aplicacion, basedatos)
        {
            this.aplicacion = aplicacion;
            this.baseDatos = basedatos;
        }

        /// <summary>
        /// Agrega un parámetro al comando indicado
        /// </summary>
        private void AgregarParametro(IDbCommand comando, string nombre, object valor)
        {
            IDbDataParameter parametro = comando.CreateParameter();
            parametro.ParameterName = nombre;
            // A null valor becomes DBNull.Value, so the parameter carries a database NULL instead
            // of having no value.
            parametro.Value = valor ?? DBNull.Value;
            comando.Parameters.Add(parametro);
        }

        /// <summary>
        /// Devuelve el valor como texto para un literal SQL entre comillas simples
        /// </summary>
        private static string TextoSql(object valor)
        {
            // Doubles each single quote so the text can sit inside a '...' literal. For example,
            // O'Brien becomes O''Brien. A null value gives an empty string, so it ends up as ''.
            return valor == null ? "" : valor.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Método que permite consultar el secuencial para los codigos de tarjeta de regalo
        /// </summary>
        /// <returns></returns>
        public string SecuencialCodigoTarjetasRegalo()
        {
            DataTable dtSecuencial = new DataTable();
            try
            {
                // The aggregate always returns exactly one row, so Rows[0][0] below is always
                // present. An empty table gives ISNULL(NULL,0)+1 = 1. If the current max is 57,
                // the method returns "58".
                string query = "SELECT ISNULL(max(ctr_id),0)+1 AS numero FROM par.tbl_par_CodigoTarjetaRegalo_cab with(nolock)";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(dtSecuencial);
                return dtSecuencial.Rows[0][0].ToString();
            }
            catch
            {
                // Any failure, whether connection, SQL or conversion, returns null, so callers
                // must check for null before parsing the number.
                return null;
            }
        }

        /// <summary>
        /// Método que permite grabar un dataset
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public string GrabarDataSet(DataSet ds)
        {
            // All tables share the single Transaccion created here. They are saved in their index
            // order within ds, so that order is the write order. Success commits and returns "OK".
            // Any exception rolls back every table and returns the exception message instead of
            // throwing.
            Transaccion = CrearTransaccion();
            try
            {
                foreach (DataTable dt in ds.Tables)
                {
                    Grabar(dt);
                }
                Transaccion.Commit();
                return "OK";
            }
            catch (Exception ex) { if (Transaccion != null) Transaccion.Rollback(); return ex.Message; }
        }
        /// <summary>
        /// Método que permitirá cargar la cabecera de los códigos de tarjeta de regalo de acuerdo a los filtros indicados
        /// </summary>
        /// <param name="codigo"></param>
        /// <param name="descripcion"></param>
        /// <returns></returns>
        public DataTable BuscarCodigosCabTarjetaRegalo(string codigo, string descripcion, string fecha_inicio, string fecha_fin)
        {
            DataTable dtTablas = new DataTable();
            try
            {
                // top(100) caps the result at 100 rows. The "where 1=1" lets each filter below be
                // appended with a leading " and".
                string query = "select top(100) ctr_id, ctr_descripcion, ctr_cantidad, ctr_fecha FROM par.tbl_par_CodigoTarjetaRegalo_cab with(nolock) where 1=1 ";

                // Only one filter ever applies, in this priority: codigo, then descripcion, then
                // the date range, which needs both dates. For example, codigo "" and descripcion
                // "vale" adds ctr_descripcion like '%vale%'. If every argument is empty, the first
                // 100 headers come back with no filter.
                if (codigo != "")
                {
                    query = query + " and [ctr_id] = @codigo";
                }
                else if (descripcion != "")
                {
                    query = query + " and [ctr_descripcion] like @descripcion";
                }
                else if (fecha_inicio != "" && fecha_fin != "")
                {
                    query = query + " and [ctr_fecha] >= @fecha_inicio and [ctr_fecha] <= @fecha_fin";
                }
                ComandoSelect = CrearComando(query, CommandType.Text);
                // All four parameters are always added, whichever filter was chosen. Only the ones
                // named in the query affect the result.
                AgregarParametro(ComandoSelect, "@codigo", codigo);
                AgregarParametro(ComandoSelect, "@descripcion", "%" + descripcion + "%");
                AgregarParametro(ComandoSelect, "@fecha_inicio", fecha_inicio);
                AgregarParametro(ComandoSelect, "@fecha_fin", fecha_fin);
                Recuperar(dtTablas);
                // The fixed TableName lets callers find this table by one name however it was
                // filled.
                dtTablas.TableName = "tbl_par_CodigoTarjetaRegalo_cab"; //nombre de tabla generico para evitar codificar en multiples partes
                return dtTablas;
            }
            catch
            {
                return null;
            }
        }

        public DataTable BuscarCodigosDetTarjetaRegalo(string codigoCab)
        {
            DataTable dtTablas = new DataTable();
            try
            {
                string[] codigos = codigoCab.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> nombresParametros = new List<string>();
                for (int i = 0; i < codigos.Length; i++)
                {
                    nombresParametros.Add("@codigoCab" + i.ToString());
                }

                // The column aliases are the display headers of the returned grid. Changing an
                // alias changes what the caller sees and any code that reads these columns by
                // name.
                string query = @"SELECT ctr_id as 'Código', ctrd_numero_tarjeta as 'Número de Tarjeta', ctrd_trackI as 'Track I',
                            ctrd_trackII as 'Track II',ctrd_estado as 'Estado', ctr_usuario as 'Usuario', CONVERT(varchar, ctr_fecha, 120) as 'Fecha Creación'
                            FROM [EasyGestionEmpresarial].[par].[tbl_par_CodigoTarjetaRegalo_det] det with (nolock) 
                            inner join [par].[tbl_par_CodigoTarjetaRegalo_cab] cab with (nolock)  on det.ctrd_id=cab.ctr_id
                            where ctr_id in (" + string.Join(",", nombresParametros) + ") order by ctr_id";

                ComandoSelect = CrearComando(query, CommandType.Text);
                for (int i = 0; i < codigos.Length; i++)
                {
                    // Parameters are matched to placeholders by the same index i used to build
                    // nombresParametros, so the two loops must keep the same order and count.
                    AgregarParametro(ComandoSelect, nombresParametros[i], codigos[i].Trim().Trim('\''));
                }
                Recuperar(dtTablas);
                dtTablas.TableName = "tbl_par_CodigoTarjetaRegalo_det"; //nombre de tabla generico para evitar codificar en multiples partes
                return dtTablas;
            }
            catch
            {
                return null;
            }
        }

        public string CrearCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido,
            string ctr_usuario, string ctr_estado)
        {
            IDbTransaction trans = CrearTransaccion();
            try
            {
                string query = "insert into EasyGestionEmpresarial.par.tbl_par_CupoTarjetaRegalo values (@ctr_id,@ctr_valor,@ctr_tiempo_vigencia,@ctr_periodo_vigencia,@ctr_indefinido,@ctr_fecha,@ctr_fecha,@ctr_usuario,@ctr_usuario,@ctr_estado,NULL)";
                ComandoUpdate = CrearComando(query, CommandType.Text);
                AgregarParametro(ComandoUpdate, "@ctr_id", ctr_id);
                AgregarParametro(ComandoUpdate, "@ctr_valor", ctr_valor);
                AgregarParametro(ComandoUpdate, "@ctr_tiempo_vigencia", ctr_tiempo_vigencia);
                AgregarParametro(ComandoUpdate, "@ctr_periodo_vigencia", ctr_periodo_vigencia);
                AgregarParametro(ComandoUpdate, "@ctr_indefinido", ctr_indefinido);
                // The current time goes in as text formatted by the thread's current culture, not
                // as a DateTime value.
                AgregarParametro(ComandoUpdate, "@ctr_fecha", System.DateTime.Now.ToString());
                AgregarParametro(ComandoUpdate, "@ctr_usuario", ctr_usuario);
                AgregarParametro(ComandoUpdate, "@ctr_estado", ctr_estado);
                EjecutarNoQuery(ComandoUpdate);
                trans.Commit();
                // The connection is closed explicitly after commit. The catch below does the same
                // after rollback, so no path leaves it open.
                if (trans.Connection != null) trans.Connection.Close();
                return "OK";
            }
            catch (Exception ex) { if (trans != null) trans.Rollback(); if (trans != null && trans.Connection != null) trans.Connection.Close(); return ex.Message; }
        }

        /// <summary>
        /// Método que permite actualizar la tabla cupo tarjeta de regalo
        /// </summary>
        /// <param name="ctr_id"></param>
        /// <param name="ctr_valor"></param>
        /// <param name="ctr_tiempo_vigencia"></param>
        /// <param name="ctr_periodo_vigencia"></param>
        /// <param name="ctr_indefinido"></param>
        /// <param name="ctr_usuario"></param>
        /// <param name="ctr_estado"></param>
        /// <returns></returns>
        public string ActualizarCupoCaducidad(string ctr_id, decimal ctr_valor, string ctr_tiempo_vigencia, string ctr_periodo_vigencia, string ctr_indefinido,
            string ctr_usuario, string ctr_estado)
        {
            IDbTransaction trans = CrearTransaccion();
            try
            {
                // Rows are matched only by ctr_id, and the creation columns are left unchanged. If
                // no row has that id, nothing is updated and the method still returns "OK",
                // because the EjecutarNoQuery result is not checked.
                string query = "update [EasyGestionEmpresarial].[par].[tbl_par_CupoTarjetaRegalo] set [ctr_valor]=@ctr_valor ,[ctr_tiempo_vigencia]=@ctr_tiempo_vigencia ,[ctr_periodo_vigencia]=@ctr_periodo_vigencia , [ctr_indefinido]="
                    + "@ctr_indefinido , [ctr_fecha_modificacion]=@ctr_fecha  ,[ctr_usuario_modificacion] =@ctr_usuario, [ctr_estado]=@ctr_estado where [ctr_id] =@ctr_id";
                ComandoUpdate = CrearComando(query, CommandType.Text);
                AgregarParametro(ComandoUpdate, "@ctr_valor", ctr_valor);
                AgregarParametro(ComandoUpdate, "@ctr_tiempo_vigencia", ctr_tiempo_vigencia);
                AgregarParametro(ComandoUpdate, "@ctr_periodo_vigencia", ctr_periodo_vigencia);
                AgregarParametro(ComandoUpdate, "@ctr_indefinido", ctr_indefinido);
                // The current time, as current-culture text, goes only to ctr_fecha_modificacion.
                AgregarParametro(ComandoUpdate, "@ctr_fecha", System.DateTime.Now.ToString());
                AgregarParametro(ComandoUpdate, "@ctr_usuario", ctr_usuario);
                AgregarParametro(ComandoUpdate, "@ctr_estado", ctr_estado);
                AgregarParametro(ComandoUpdate, "@ctr_id", ctr_id);
                EjecutarNoQuery(ComandoUpdate);
                trans.Commit();
                if (trans.Connection != null) trans.Connection.Close();
                return "OK";
            }
            catch (Exception ex) { if (trans != null) trans.Rollback(); if (trans != null && trans.Connection != null) trans.Connection.Close(); return ex.Message; }
        }

        /// <summary>
        /// Método que recupera todos los tipos de tarjetas de regalo parametrizadas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerTarjetaRegaloTipo()
        {
            // The table is created already named "par.tbl_TarjetaRegaloTipo". select * means the
            // returned columns follow whatever the table defines. Any failure returns null.
            DataTable dtTablas = new DataTable("par.tbl_TarjetaRegaloTipo");
            try
            {
                string query = "select * from [EasyGestionEmpresarial].[par].[tbl_TarjetaRegaloTipo] with (nolock) ";

                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(dtTablas);
                return dtTablas;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Metodo para generar el kardex de la venta et.
        /// </summary>
        /// <param name="Tablas"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool grabarAperturaCajaTR(DataSet Tablas, DataSet dsKardex, ref string result)
        {
            // Every step below writes a Warning or Error entry to this log, so the log holds the
            // trail of how far a sale got.
            EventLog theLog = new System.Diagnostics.EventLog();
            // Two transactions are opened. Every success path commits transaccion first and then
            // transaccionFacturacion. The catch rolls back both, and finally closes both
            // connections whichever path was taken.
            IDbTransaction transaccion = CrearTransaccion();

            IDbTransaction transaccionFacturacion = CrearTransaccion();

            // Collects every card code as a quoted literal, so the catch can reverse balances and
            // card states for exactly these cards.
            string detalleSaldoTR = "";
            string consultaSaldos = "";

            // Authorize the writing operation in the event log.
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA")) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
            // The "PUNTOVENTA" source is registered under the Application log the first time it is
            // missing, before any WriteEntry call.
            theLog.Source = "PUNTOVENTA";
            string comandoSaldos = "";

            try
            {
                // The input tables are read by fixed positions in Tablas and copied, so later
                // changes here never touch the caller's DataSet. A DataSet with fewer tables
                // throws at once and ends in the catch.
                DataTable dtTrasladoCab = Tablas.Tables[7].Copy();// PV_TRASLADOSBODEGA_CAB
                DataTable dtTrasladoDet = Tablas.Tables[8].Copy();// PV_TRASLADOSBODEGA_DET
                DataTable dtVistaPrevia = Tablas.Tables[11].Copy();

                DataTable dtSaldoTR = Tablas.Tables[35].Copy();//PV_TARJREGSALDO_CAB
                DataTable dtCabPago = Tablas.Tables[36].Copy();//PV_COBROS_ENC
                DataTable dtCabDet = Tablas.Tables[37].Copy();//PV_COBROS_DET

                // Without a transfer header there is nothing to post. Both transactions are
                // committed empty and the method returns true.
                if (dtTrasladoCab.Rows.Count > 0)
                {
                    //Objeto del kardex
                    theLog.WriteEntry("Ingreso creación Objeto de kardex ", EventLogEntryType.Warning);
                    krdex = new LogicaNegociosRecepcionProxy.KardexProxy("PUNTOVENTA");


                    //Creacion del cursor para utilizar el kardex
                    DataTable dtCabeceraKardex = krdex.crearCabeceraK();
                    DataTable dtDetalleKardex = krdex.crearDetalleK();
                    theLog.WriteEntry("Despues de obtener Estructura Kardex", EventLogEntryType.Warning);

                    string oficina = dtTrasladoCab.Rows[0]["oficina"].ToString();
                    string idbodega = dtTrasladoCab.Rows[0]["idbodega"].ToString();
                    string compania = dtTrasladoCab.Rows[0]["compania"].ToString();
                    string sucursal = dtTrasladoCab.Rows[0]["sucursal"].ToString();
                    string numero_factura = dtTrasladoCab.Rows[0]["numero_factura"].ToString();

                    // The invoice number taken from the transfer header is replaced here by
                    // NumeroDocumento from the first payment row. The payment number is the one
                    // that goes into the kardex.
                    numero_factura = dtCabPago.Rows[0]["NumeroDocumento"].ToString();

                    // The estacionId, fecha_factura and totalfactura conversions throw on
                    // non-numeric or non-date text, which leads to the catch.
                    int estacionId = Convert.ToInt32(dtTrasladoCab.Rows[0]["estacionId"]);
                    string moneda = dtTrasladoCab.Rows[0]["moneda"].ToString();
                    string centrodecosto = dtTrasladoCab.Rows[0]["centrodecosto"].ToString();
                    string userId = dtTrasladoCab.Rows[0]["userId"].ToString();
                    string numero_idcliente = dtTrasladoCab.Rows[0]["numero_idcliente"].ToString();
                    string tipo_idcliente = dtTrasladoCab.Rows[0]["tipo_idcliente"].ToString();
                    // nombrerazon is split on '|' and its third part becomes nombre_razon. Fewer than
                    // three parts throws.
                    string[] arrCli = dtTrasladoCab.Rows[0]["nombrerazon"].ToString().Split(new char[] { '|' });
                    string nombre_razon = arrCli[2];

                    DateTime fecha_factura = Convert.ToDateTime(dtTrasladoCab.Rows[0]["fecha_factura"].ToString());
                    string numero_dev = "";
                    string tipo_doc = dtTrasladoCab.Rows[0]["tipo_documento"].ToString().Trim();

                    string estado_despacho = "";
                    string estado = "";
                    string observacion = "";
                    // Substring(0, 3) throws if serie_factura has fewer than three characters.
                    string serie_fac = dtTrasladoCab.Rows[0]["serie_factura"].ToString().Substring(0, 3);
                    string nota_credito = "";

                    // For "D", estado is "TR" when the first table of dsKardex has rows and "D"
                    // otherwise, and tipo_doc becomes "TR". For "F" or "N", both become "TR". Any
                    // other letter leaves tipo_doc as read and estado as "".
                    if (dtTrasladoCab.Rows[0]["tipo_documento"].ToString() == "D")
                    {
                        numero_dev = compania + "R" + serie_fac + string.Format("{0,3}", Convert.ToString(estacionId)).Replace(' ', '0') + string.Format("{0,7}", numero_factura).Replace(' ', '0');
                        numero_dev = numero_dev + tipo_doc + string.Format("{0,7}", numero_factura).Replace(' ', '0');

                        if (dsKardex.Tables[0].Rows.Count > 0)
                            estado = "TR";
                        else
                            estado = "D";

                        tipo_doc = "TR";
                        observacion = "REF. NOTA D# ";
                    }
                    else
                    {
                        if (tipo_doc.Equals("F"))
                        {
                            numero_dev = "002F" + dtTrasladoCab.Rows[0]["serie_factura"]?.ToString();

                            tipo_doc = estado = "TR";
                        }
                        else if (tipo_doc.Equals("N"))
                        {
                            numero_dev = "002N" + dtTrasladoCab.Rows[0]["serie_factura"]?.ToString();

                            tipo_doc = estado = "TR";
                        }
                        observacion = "REF. FA#";
                    }
                    numero_dev = "";

                    decimal total_factura = Convert.ToDecimal(dtTrasladoCab.Rows[0]["totalfactura"]);

                    string secuencias_lote = "";
                    string cadena = "";
                    // Replaces whichever observacion the branch above chose. With 3 balance rows
                    // it becomes "REF. Cant:3 - |", because cadena is empty.
                    observacion = "REF. Cant:" + dtSaldoTR.Rows.Count.ToString() + " - " + cadena + "|";

                    // Joins the card codes with '|'. For example, A1 and B2 give "A1|" and then,
                    // after the trailing bar is removed, "A1|B2". An empty dtSaldoTR makes the
                    // Substring length -1, which throws and goes to the catch. A result longer
                    // than 2000 characters is cut to its first 1999.
                    foreach (DataRow drpromo in dtSaldoTR.Rows)
                    {
                        secuencias_lote = secuencias_lote + drpromo["codigoTarjeta"]?.ToString() + "|";
                    }

                    secuencias_lote = secuencias_lote.Substring(0, secuencias_lote.Length - 1);
                    if (secuencias_lote.Length > 2000) secuencias_lote = secuencias_lote.Substring(0, 1999);

                    // Reads the first detail row, so an empty dtTrasladoDet throws here.
                    theLog.WriteEntry("Total Fact: " + total_factura.ToString() + " | precioTR_detalle: " + dtTrasladoDet.Rows[0]["precio"].ToString() + " | #Registros TR: " + dtSaldoTR.Rows.Count.ToString(), EventLogEntryType.Warning);

                    //***********************************Devoluciones de farmacia
                    LD_Promociones ldPromociones = new LD_Promociones(aplicacion, baseDatos);

                    DataTable dtCabecera = new DataTable("PV_CAB_DEVFARMACIAS");
                    DataTable dtDetalle = new DataTable("PV_DET_DEVFARMACIAS");
                    string SentenciaSQL;

                    // "top 0" returns no rows but does return the table schema, so NewRow below
                    // produces rows with the real columns of the return tables.
                    SentenciaSQL = "select top 0 * from PV_CAB_DEVFARMACIAS with (nolock)";
                    ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                    Recuperar(dtCabecera);

                    SentenciaSQL = "select top 0 * from PV_DET_DEVFARMACIAS with (nolock)";
                    ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                    Recuperar(dtDetalle);

                    DataTable dtConsulta = new DataTable("tbl_consulta");


                    // The next return id is this maximum plus one, worked out at siguiente below.
                    // An empty table gives 0 + 1 = 1, and a maximum of 120 gives 121.
                    SentenciaSQL = "SELECT ISNULL(max(IDDEVOLUCIONES),0) AS MaxID FROM PV_CAB_DEVFARMACIAS with (nolock)";
                    ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                    Recuperar(dtConsulta);


                    SentenciaSQL = "select * from oficina o with(nolock) where o.oficina=@oficina";

                    DataTable dtOficina = new DataTable("tbl_oficina");
                    ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                    AgregarParametro(ComandoSelect, "@oficina", oficina);
                    // Rows[0] of the office, cause and movement lookups is read without a count
                    // check. A missing office, or no active "TR" cause or movement type, throws
                    // when the header is filled.
                    Recuperar(dtOficina);

                    DataTable dtCausa = new DataTable("tbl_tipocausa");
                    SentenciaSQL = "select * from [dbo].[tbl_tipocausa] with (nolock)  where tipo_causa='TR' and estado='ACTIVO'";
                    ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                    Recuperar(dtCausa);


                    DataTable dtTipomov = new DataTable("tbl_tipomov");
                    SentenciaSQL = "select * from [dbo].[tbl_tipomov] with (nolock)  where tipo_mov='TR' and estado='ACTIVO' ";
                    ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                    Recuperar(dtTipomov);

                    long siguiente = Convert.ToInt64(dtConsulta.Rows[0]["MaxID"]) + 1;

                    DataRow dcab = dtCabecera.NewRow();
                    // The header and each detail row share siguiente as IDDEVOLUCIONES, which
                    // links them.
                    dcab["IDDEVOLUCIONES"] = siguiente; //numero de la transaccion. 
                    dcab["OFICINA"] = oficina;
                    dcab["NOMBRE_OFICINA"] = dtOficina.Rows[0]["nombre"];
                    dcab["SUCURSAL"] = sucursal;
                    dcab["NOMBRE_SUCURSAL"] = dtOficina.Rows[0]["nombre_comercial"];
                    dcab["FECHA_DEVOLUCION"] = dtCabPago.Rows[0]["fechaproceso"].ToString();
                    dcab["USUARIO_CREACION"] = dtCabPago.Rows[0]["codigocaja"].ToString();
                    // Fixed placeholder values for a row that has not been modified yet.
                    dcab["FECHA_MODIFICACION"] = "1900-01-01";
                    dcab["USUARIO_MODIFICACION"] = "";
                    dcab["COD_CAUSA"] = dtCausa.Rows[0]["tipo_causa"].ToString();
                    dcab["CAUSA"] = dtCausa.Rows[0]["descripcion"].ToString();
                    dcab["TIPO_MOVIMIENTO"] = dtTipomov.Rows[0]["tipo_mov"].ToString();
                    dcab["DESCRIPCION_MOVIMIENTO"] = dtTipomov.Rows[0]["descripcion"].ToString();
                    dcab["NOMBRE_USUARIO"] = dtVistaPrevia.Rows[0]["nombre_cajero"].ToString();
                    dcab["NUMERO_FACTURA"] = dtCabPago.Rows[0]["NumeroTransaccion"].ToString();
                    dcab["NUMERO_IDPROVEEDOR"] = "";
                    dcab["DESCONTABLE"] = "N";
                    dcab["SECUENCIA"] = 0;
                    dcab["ESTADO"] = "CREADO";
                    // The header and the details store oficina, not idbodega, as the warehouse id.
                    dcab["IDBODEGA"] = oficina;
                    dcab["CAJAS"] = 0;
                    dcab["PACAS"] = 0;
                    dcab["BULTOS"] = 0;
                    dcab["ESTADO_TRANSPORTE"] = "CREADO";
                    dcab["devf_permite_kardex"] = "S";
                    dtCabecera.Rows.Add(dcab);

                    theLog.WriteEntry("llenar detalle ", EventLogEntryType.Warning);
                    // One return detail row per transfer line, with the quantity in enteros. A
                    // product lookup runs per line. When the product is not found, the defaults
                    // already set (UN, "", 0, "N") stay in place.
                    foreach (DataRow art in dtTrasladoDet.Rows)
                    {
                        DataTable dtProducto = new DataTable("tbl_articulos");
                        SentenciaSQL = "select * from tbl_articulos with(nolock) where codigo=@codigo";
                        ComandoSelect = CrearComando(SentenciaSQL, CommandType.Text);
                        AgregarParametro(ComandoSelect, "@codigo", art["codigo_producto"].ToString());
                        Recuperar(dtProducto);

                        DataRow dDevDet = dtDetalle.NewRow();

                        dDevDet["codigo_producto"] = art["codigo_producto"].ToString();
                        dDevDet["IDDEVOLUCIONES"] = siguiente;
                        dDevDet["descripcion_producto"] = art["descripcion"].ToString();
                        dDevDet["enteros"] = art["cantidad"].ToString();
                        dDevDet["unidades"] = 0;
                        dDevDet["valor_convertido"] = 1;
                        dDevDet["unidad_medida"] = "UN";
                        dDevDet["unidad_pos"] = "";
                        dDevDet["valor_pos"] = 0;
                        dDevDet["linea"] = "";
                        dDevDet["clase"] = "";
                        dDevDet["idmarca"] = 0;
                        dDevDet["espsicotropico"] = "N";

                        if (dtProducto != null && dtProducto.Rows.Count > 0)
                        {
                            dDevDet["unidad_medida"] = dtProducto.Rows[0]["unidadmedida"].ToString();
                            dDevDet["unidad_pos"] = dtProducto.Rows[0]["unidad_pos"].ToString();
                            dDevDet["valor_pos"] = dtProducto.Rows[0]["valor_pos"].ToString();
                            dDevDet["linea"] = dtProducto.Rows[0]["linea"].ToString();
                            dDevDet["clase"] = dtProducto.Rows[0]["clase"].ToString();
                            dDevDet["idmarca"] = dtProducto.Rows[0]["idmarca"].ToString();
                            dDevDet["espsicotropico"] = dtProducto.Rows[0]["es_psicotropico"].ToString();
                        }

                        dDevDet["valordiferencia"] = 0;
                        dDevDet["secuencia"] = 0;
                        dDevDet["oficina"] = oficina;
                        dDevDet["sucursal"] = sucursal;
                        dDevDet["idbodega"] = oficina;
                        dDevDet["enteros_dev"] = 0;
                        dDevDet["unidades_dev"] = 0;
                        dDevDet["valor_convertido_dev"] = 0;

                        dDevDet["estado"] = "CREADO";
                        dDevDet["codigos_barra_auxiliares"] = "";
                        dDevDet["fechaproducto"] = "";
                        dDevDet["OBSERVACION_PRODUCTO"] = "";
                        dtDetalle.Rows.Add(dDevDet);
                    }
                    // Keys are set only after the rows are added. Asking for "CODIGO_PRODUCTO"
                    // finds the column created as codigo_producto, because DataTable column lookup
                    // by name falls back to a case-insensitive match.
                    dtCabecera.PrimaryKey = new DataColumn[] { dtCabecera.Columns["IDDEVOLUCIONES"], dtCabecera.Columns["OFICINA"], dtCabecera.Columns["SUCURSAL"], dtCabecera.Columns["SECUENCIA"], dtCabecera.Columns["IDBODEGA"] };
                    dtDetalle.PrimaryKey = new DataColumn[] { dtDetalle.Columns["CODIGO_PRODUCTO"], dtDetalle.Columns["IDDEVOLUCIONES"], dtDetalle.Columns["SECUENCIA"], dtDetalle.Columns["OFICINA"], dtDetalle.Columns["SUCURSAL"], dtDetalle.Columns["IDBODEGA"] };
                    // The fully qualified names are assigned only after loading, so they are the
                    // names Grabar receives.
                    dtCabecera.TableName = "easygestionempresarial.dbo.PV_CAB_DEVFARMACIAS";
                    dtDetalle.TableName = "easygestionempresarial.dbo.PV_DET_DEVFARMACIAS";

                    theLog.WriteEntry("Antes de llenar cab y det_devfarmacias " + siguiente.ToString(), EventLogEntryType.Warning);
                    // The header is saved before its details.
                    Grabar(dtCabecera);
                    Grabar(dtDetalle);

                    // Rebuilt from fixed text and the new return id. For example, sucursal "01",
                    // oficina "105" and siguiente 121 give "002TR011050000121". This value is
                    // passed to the kardex and later stored on every balance row.
                    numero_dev = "002TR" + sucursal + oficina + siguiente.ToString().PadLeft(7, '0');
                    theLog.WriteEntry("Antes de llamar funcion  ingresarjardex - serie movinvent:" + numero_dev, EventLogEntryType.Warning);
                    // Fills dtCabeceraKardex and dtDetalleKardex by ref from the transfer lines
                    // and the header values gathered above.
                    ldPromociones.ingresarjardex(numero_dev, dtTrasladoDet, ref dtCabeceraKardex, ref dtDetalleKardex, compania, sucursal, oficina, idbodega, numero_factura,
                        total_factura, fecha_factura, estacionId, moneda, centrodecosto, userId, numero_idcliente, tipo_idcliente, nombre_razon,
                        estado, tipo_doc, estado_despacho, observacion, nota_credito, secuencias_lote, "");

                    theLog.WriteEntry("Antes de llamar funcion TablasKardex", EventLogEntryType.Warning);
                    //Llamada al kardex para que realice el grabado en la misma transaccion
                    DataSet dsDatasetKardex = krdex.TablasKardex(dtCabeceraKardex.Copy(), dtDetalleKardex.Copy(), false, oficina, idbodega, compania, sucursal, true);
                    object[] rsKardex = null;
                    if (dsDatasetKardex != null && dsDatasetKardex.Tables.Count > 0)
                    {
                        // When rsKardex is set, it holds the first four tables of the result. A
                        // result with one to three tables throws here and ends in the catch.
                        rsKardex = new object[] { dsDatasetKardex.Tables[0], dsDatasetKardex.Tables[1], dsDatasetKardex.Tables[2], dsDatasetKardex.Tables[3] };
                    }
                    theLog.WriteEntry("Objeto Kardex " + (rsKardex != null ? rsKardex.Length.ToString() : "null"), EventLogEntryType.Warning);
                    if (rsKardex != null)
                    {
                        if (rsKardex.Length != 1)
                        {
                            DataSet dsTablasKardex = null;
                            DataTable dtExitencias = new DataTable("dtExistencias");

                            if (rsKardex.Length != 0)
                            {
                                dsTablasKardex = new DataSet("dsKardex");
                                for (int i = 0; i < rsKardex.Length; i++)
                                {
                                    if (i == 2)
                                        dtExitencias = ((DataTable)rsKardex[i]).Copy();
                                    dsTablasKardex.Tables.Add(((DataTable)rsKardex[i]).Copy());
                                }
                            }

                            theLog.WriteEntry("Antes de filtrar las existencias menor a cero", EventLogEntryType.Warning);

                            theLog.WriteEntry("Después de asignar DataSet y Antes de Grabar Kardex", EventLogEntryType.Warning);

                            // When NumeroBultos is "1", the kardex, balance, payment and sequence
                            // writes are all skipped, and only a log entry is written.
                            if (dtTrasladoCab.Rows[0]["NumeroBultos"].ToString() != "1")
                            {
                                if (dsTablasKardex != null)
                                {
                                    // Every kardex table is saved in index order.
                                    for (int i = 0; i < dsTablasKardex.Tables.Count; i++)
                                    {
                                        if (dsTablasKardex.Tables[i] != null)
                                            Grabar(dsTablasKardex.Tables[i]);   //grabar en kardex.                        
                                    }

                                    String comandoBase = "";
                                    String comandoTotal = "";

                                    // Takes the first active payment form abbreviated "TRG" and
                                    // then its first active card. When either lookup is empty, the
                                    // id stays as the literal '' text. Both ids go into SQL
                                    // unquoted, so they appear as numbers or as ''.
                                    String buscarIDFormaP = "select forma_pago from [EasyGestionEmpresarial].[dbo].[tbl_formapago] with (nolock)  where abreviatura ='TRG' and estado='A'";
                                    DataTable dtFormaPago = new DataTable("tbl_formapago");
                                    ComandoSelect = CrearComando(buscarIDFormaP, CommandType.Text);
                                    Recuperar(dtFormaPago);
                                    String idFormaPago = "''";
                                    foreach (DataRow dFormaPago in dtFormaPago.Rows)
                                    {
                                        idFormaPago = dFormaPago["forma_pago"].ToString();
                                        break;
                                    }
                                    buscarIDFormaP = "select tarjeta from [EasyGestionEmpresarial].[dbo].[tbl_tarjetas] with (nolock)  where codigo_alterno ='TRG' and forma_pago=" + idFormaPago + " and tar_estado='A'";
                                    dtFormaPago = new DataTable("tbl_tarjetas");
                                    ComandoSelect = CrearComando(buscarIDFormaP, CommandType.Text);
                                    Recuperar(dtFormaPago);
                                    String idTarjeta = "''";
                                    foreach (DataRow dFormaPago in dtFormaPago.Rows)
                                    {
                                        idTarjeta = dFormaPago["tarjeta"].ToString();
                                        break;
                                    }

                                    theLog.WriteEntry("Luego de obtener IDs forma de pago y tarjeta " + idFormaPago + "|" + idTarjeta, EventLogEntryType.Warning);
                                    foreach (DataRow dSaldosT in dtSaldoTR.Rows)
                                    {
                                        // For codes A1 and B2, detalleSaldoTR ends up as
                                        // 'A1','B2', with a trailing comma, which the catch
                                        // removes.
                                        detalleSaldoTR = detalleSaldoTR + "'" + TextoSql(dSaldosT["codigoTarjeta"]) + "'" + ",";

                                        //Calculo de la fecha de caducidad persona
                                        DateTime fechaCadPers = new DateTime();
                                        // The expiry date starts at fecha_inicia. It adds
                                        // tiempo_vigencia years if periodo_vigencia contains "año"
                                        // in any case, or that many months if it contains "mes".
                                        // Only the exact-case word "Indefinido" gives a fixed
                                        // far-future date. Any other period leaves the expiry
                                        // equal to fecha_inicia. For example, 6 with "Meses" adds
                                        // six months.
                                        fechaCadPers = Convert.ToDateTime(dSaldosT["fecha_inicia"]);
                                        if (dSaldosT["periodo_vigencia"].ToString().ToLower().Contains("año"))
                                            fechaCadPers = fechaCadPers.AddYears(Convert.ToInt32(dSaldosT["tiempo_vigencia"]));
                                        else if (dSaldosT["periodo_vigencia"].ToString().ToLower().Contains("mes"))
                                            fechaCadPers = fechaCadPers.AddMonths(Convert.ToInt32(dSaldosT["tiempo_vigencia"]));
                                        else if (dSaldosT["periodo_vigencia"].ToString().Contains("Indefinido"))
                                            fechaCadPers = Convert.ToDateTime("2999-12-31");

                                        // Builds one INSERT per card into a single batch, with
                                        // values quoted through TextoSql. trs_nro_orden gets
                                        // comandoTotal, which is "". The valor goes in with the
                                        // invariant culture, so 12,50 is written as 12.50. The
                                        // same amount fills both trs_valor_activacion and
                                        // trs_saldo. The dates go in as text in the current
                                        // culture.
                                        comandoBase = comandoBase +
                                            @"INSERT INTO @basedd (
                                                     [trs_numero_tarjeta],[trs_sucursal],[trs_oficina],[trs_id_cliente],[trs_tipo],[trs_maneja_saldo],[trs_recargable],
                                                     [trs_nro_orden],[trs_fecha_inicio],[trs_fecha_fin],[trs_valor_activacion],[trs_saldo],[trs_id_forma_pago],[trs_id_tarjeta],
                                                     [trs_estado],[trs_observacion],[trs_serie_factura],[trs_numero_transaccion],[trs_usuario],[trs_fecha_ingresa]
                                                    )
                                                    VALUES ('" + TextoSql(dSaldosT["codigoTarjeta"]) + "','" + TextoSql(sucursal) + "' ,'" + TextoSql(oficina) + "','" + TextoSql(numero_idcliente) +
                                                       "' ,'" + TextoSql(dSaldosT["tipoTR"]) + "' ,'" + TextoSql(dSaldosT["maneja_saldo"]) + "' ,'" +
                                                       TextoSql(dSaldosT["recargable"]) + "' ,'" + TextoSql(comandoTotal) +
                                                       "','" + TextoSql(dSaldosT["fecha_inicia"]) + "','" + fechaCadPers.ToString() + "'," + Convert.ToDecimal(dSaldosT["valor"]).ToString(CultureInfo.InvariantCulture) + "," +
                                                       Convert.ToDecimal(dSaldosT["valor"]).ToString(CultureInfo.InvariantCulture) + "," + idFormaPago + "," + idTarjeta +
                                                       " ,'ACTIVO','','" + TextoSql(numero_dev) + "','" + TextoSql(dtCabPago.Rows[0]["NumeroTransaccion"]) + "','" + TextoSql(userId) +
                                                       "','" + fecha_factura.ToString() + "');" +
                                               @"
                                                ";
                                    }

                                    // The @basedd placeholder in every INSERT is replaced by the
                                    // real balance table name before the batch runs.
                                    comandoBase = comandoBase.Replace("@basedd", "[EasyGestionEmpresarial].[pv].[tbl_TarjetaRegaloSaldo]");

                                    // "set language 'english'" fixes how SQL Server reads the date
                                    // strings in the batch. The batch runs through a new ADM_MF
                                    // instance, not through the commands of this class.
                                    DataTable dtResultado = new CALRIRO.LogicaNegocios.ADM_MF().EjecutarConsulta("set language 'english'; " + comandoBase, "tbl_TarjetaRegaloSaldo");

                                    comandoSaldos = comandoBase;

                                    theLog.WriteEntry("Luego de ejecutar comando INSERT en la tabla saldos_tarjetas Reg: " + dtSaldoTR.Rows.Count.ToString(), EventLogEntryType.Warning);

                                    comandoBase = "";
                                    theLog.WriteEntry("Antes de ejecutar comando de la tabla c_movimientos", EventLogEntryType.Warning);

                                    // The payment header is saved, and the payment detail is saved
                                    // only when it has rows.
                                    Grabar(dtCabPago);
                                    if (dtCabDet.Rows.Count > 0)
                                        Grabar(dtCabDet);


                                    // Increments the "num_tregalo" counter by 1 for each posted
                                    // sale.
                                    comandoBase = "update [dbo].[tbl_Ambiente_Secuenciales] set secuencia=secuencia+1 where nombre_secuencia='num_tregalo'; ";
                                    ComandoUpdate = CrearComando(comandoBase, CommandType.Text);
                                    EjecutarNoQuery(ComandoUpdate);

                                    theLog.WriteEntry("Antes de commit().", EventLogEntryType.Warning);
                                    // Reached only after the kardex, balance, payment and sequence
                                    // steps have all finished.
                                    transaccion.Commit();
                                    if (transaccionFacturacion != null)
                                        transaccionFacturacion.Commit();
                                    theLog.WriteEntry("Despues de commit().", EventLogEntryType.Warning);
                                }
                            }
                            else
                            {
                                theLog.WriteEntry("No entro al Kardex porque es factura de alquiler", EventLogEntryType.Warning);
                            }
                        }
                        else
                        {
                            theLog.WriteEntry("Error, al obtener información de TablasKardex || numTransaccion:" + cadena, EventLogEntryType.Error);
                            if (transaccion != null)
                                transaccion.Rollback(); //regresar.
                            return false;
                        }
                    }
                    else
                    {
                        theLog.WriteEntry("Error, TablasKardex con respuesta null", EventLogEntryType.Error);
                        if (transaccion != null)
                            transaccion.Rollback(); //regresar.
                        return false;
                    }
                }
                else
                {
                    transaccion.Commit();
                    if (transaccionFacturacion != null)
                        transaccionFacturacion.Commit();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Both transactions are rolled back before the compensation below runs.
                if (transaccion != null)
                    transaccion.Rollback(); //regresar.
                if (transaccionFacturacion != null)
                    transaccionFacturacion.Rollback(); //regresar.

                theLog.WriteEntry("Excepcion: " + ex.Message, EventLogEntryType.Error);

                // Runs only when the loop had already collected card codes. It removes the
                // trailing comma, so "'A1','B2'," becomes ('A1','B2'). It then sets those cards
                // back to state 'A' and deletes their balance rows, through the same ADM_MF call
                // that inserted them.
                if (detalleSaldoTR.Length > 0)
                {
                    detalleSaldoTR = detalleSaldoTR.Substring(0, detalleSaldoTR.Length - 1);
                    consultaSaldos = consultaSaldos + " update  [EasyGestionEmpresarial].par.tbl_par_codigoTarjetaRegalo_det set ctrd_estado='A' where ctrd_numero_tarjeta in (" + detalleSaldoTR + "); ";
                    consultaSaldos = consultaSaldos + " delete from [EasyGestionEmpresarial].[pv].[tbl_TarjetaRegaloSaldo] where trs_numero_tarjeta in (" + detalleSaldoTR + "); select top 0 * from [EasyGestionEmpresarial].[pv].[tbl_TarjetaRegaloSaldo] with (nolock) ; ";

                    // The reversal batch is logged only when it is 32700 characters or shorter.
                    if (consultaSaldos.Length <= 32700)
                        theLog.WriteEntry("Excp: Reversar saldosTR | " + consultaSaldos, EventLogEntryType.Error);

                    DataTable dtResultado = new CALRIRO.LogicaNegocios.ADM_MF().EjecutarConsulta(consultaSaldos, "delete");
                }

                return false;
            }
            finally
            {
                // Close the connection if it still exists. 
                if (transaccion != null)
                {
                    // Closes each transaction's connection, whether it was committed, rolled back
                    // or left open, and then clears the local reference.
                    if (transaccion.Connection != null)
                        transaccion.Connection.Close();
                    transaccion = null;
                }
                if (transaccionFacturacion != null)
                {
                    if (transaccionFacturacion.Connection != null)
                        transaccionFacturacion.Connection.Close();
                    transaccionFacturacion = null;
                }
            }
        }
    }
}
