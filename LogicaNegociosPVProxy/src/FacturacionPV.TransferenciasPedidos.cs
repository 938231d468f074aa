/*
 * Reads and writes data for the point-of-sale front end: local tables, tables on the head-office
 * server (reached through the "matriz" linked-server prefix, through the LNK_SRV25 prefix as a
 * fallback, or through EjecutarConsultaMatriz), and home-delivery order tables. Most methods build
 * one SQL string, run it through EjecutarConsulta, EjecutarNonQuery or EjecutarConsultaMatriz, and
 * return the resulting DataTable or DataSet. Many of them first call
 * MetodoVerificarConeccionMatriz or ValidarEnlaceMatriz and return an empty table, null or a
 * message when the link is down. GuardarEstructuraPedidoMatriz and reversarpedidomatriz build
 * change-tracked tables and pass them to GrabarDataSetBC. Around that call they set the shared
 * fields SD_esPedido and sd_ipServidorF, then reset them afterwards.
 * GuardarDevolucionesTransferenciaAutomatica and GuardarTransferenciaAutomaticaBC run in-process
 * or through a SOAP client, depending on UbicacionLogicaNegocio.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Text;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Returns head-office rows whose reception date falls in the current month and year. Each
        /// row gets validacion 'SI' when that date, compared as a yyyymmdd string, is today or
        /// later, and 'NO' otherwise. For example, a reception day later this month gives 'SI', and
        /// an earlier day this month gives 'NO'. When the head-office link is down, the method
        /// returns an empty table with no columns.
        /// </summary>
        public DataTable EvaluarRechaRecepcion()
        {

            if (MetodoVerificarConeccionMatriz())
            {

                string consulta = @"select foc_anio,foc_mes,getdate() fecha,convert(nvarchar(10),foc_fecha_recepcion,111)foc_fecha_recepcion,case when convert(nvarchar(8),foc_fecha_recepcion,112)>=convert(nvarchar(8),getdate(),112) then 'SI' else 'NO' end validacion 
                           from matriz.[ITE_MiniMarket].[mmk].[tbl_FechasMaximasOC] WITH(nolock) 
                           where datename(month,foc_fecha_recepcion)=datename(month,getdate()) and datename(year,foc_fecha_recepcion)=datename(YEAR,getdate())";
                return EjecutarConsulta(consulta);
            }
            else
                return new DataTable();


        }

        /// <summary>
        /// The codigos value is placed unchanged inside IN (...), so the caller must pass an
        /// already quoted, comma-separated list. The nivel value is appended after "and" as a
        /// complete SQL condition. Any exception produces an empty table, which looks the same as
        /// finding no matching rows.
        /// </summary>
        public DataTable ObtenerArticulosDermacosmeticos(string codigos, string nivel)
        {
            try
            {
                string consulta = @"select * from EasyGestionEmpresarial.[dbo].[AI_CategoriaIMS] c with(nolock)
                            inner join EasyGestionEmpresarial.[dbo].[SI_Articulo_Complemento] a with(nolock)
                            on c.ci_codNivelSegmento = a.arc_codNivel_ims
                            where arc_codigo in (" + codigos + ") and " + nivel;

                return EjecutarConsulta(consulta);
            }
            catch (Exception ex) { return new DataTable(); }
        }

        #region Articulos Factura Temporal

        /// <summary>
        /// The top 0 query returns no rows, only the column layout of the temporary invoice-items
        /// table. Callers can fill this layout with new rows.
        /// </summary>
        public DataTable estructuratbl_ArticulosFacturaTemporal()
        {
            try
            {
                string consulta = @"select top 0 * from EasyGestionEmpresarial.pv.tbl_ArticulosFacturaTemporal (nolock)";

                return EjecutarConsulta(consulta);
            }
            catch (Exception ex) { return new DataTable(); }
        }

        /// <summary>
        /// Returns the temporary item rows stored under one customer id, ordered by aft_secuencia,
        /// so lines come back in the order they were entered.
        /// </summary>
        public DataTable obtenerDatostbl_ArticulosFacturaTemporal(string numero_idcliente)
        {
            try
            {
                string consulta = @"select * from EasyGestionEmpresarial.pv.tbl_ArticulosFacturaTemporal (nolock) where aft_numero_idcliente='" + EscaparTextoSql(numero_idcliente) + "' order by aft_secuencia";

                return EjecutarConsulta(consulta);
            }
            catch (Exception ex) { return new DataTable(); }
        }

        /// <summary>
        /// Returns the number of rows deleted. Because a failure also returns 0, a caller cannot
        /// tell a failure apart from a customer who had no temporary rows.
        /// </summary>
        public int borrartbl_ArticulosFacturaTemporal(string numero_idcliente)
        {
            try
            {
                string consulta = @"delete from EasyGestionEmpresarial.pv.tbl_ArticulosFacturaTemporal where aft_numero_idcliente='" + EscaparTextoSql(numero_idcliente) + "'";

                return EjecutarNonQuery(consulta);
            }
            catch (Exception ex) { return 0; }
        }

        #endregion

        /// <summary>
        /// The two date conditions use the same yyyymmdd value as upper and lower bound, so only
        /// invoices dated today qualify. Among those, top (1) with the descending order returns the
        /// most recent invoice for the customer.
        /// </summary>
        public DataTable BuscarFactura(string numero_idcliente)
        {

            try
            {
                string consulta = @"SELECT top (1) * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact with(nolock) where numero_idcliente = '" + EscaparTextoSql(numero_idcliente) + "' and convert(nvarchar, fecha_factura,112)<= convert(nvarchar, GETDATE(), 112) and convert(nvarchar, fecha_factura,112)>= convert(nvarchar, GETDATE(), 112)  order by fecha_factura desc";

                return EjecutarConsulta(consulta);
            }
            catch (Exception ex) { return new DataTable(); }
        }

        /// <summary>
        /// Returns the first column of the first row as text. For an unknown code, Rows[0] throws,
        /// the catch handles it, and the method returns "Error", the same result as a database
        /// failure.
        /// </summary>
        public string verificarEsPsicotropico(string codigo)
        {

            try
            {
                string consulta = @" select art.es_psicotropico from [EasyGestionEmpresarial].[dbo].tbl_Articulos as art with(nolock)  where codigo = '" + EscaparTextoSql(codigo) + "' ";

                return EjecutarConsulta(consulta).Rows[0][0].ToString();
            }
            catch (Exception ex) { return "Error"; }
        }

        public DataTable obtenerArticulosPsicotropicos()
        {

            try
            {
                string consulta = @" select * from [EasyGestionEmpresarial].[dbo].tbl_Articulos as art with(nolock)  where es_psicotropico='S' ";

                return EjecutarConsulta(consulta);
            }
            catch (Exception ex) { return new DataTable(); }
        }


        /// <summary>
        /// When UbicacionLogicaNegocio equals "LOCAL", LN_Promociones does the save in-process. Any
        /// other value sends the same DataSet and date to the web service.
        /// </summary>
        public DataTable GuardarDevolucionesTransferenciaAutomatica(DataSet dsTablas, DateTime fecha)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return (new LogicaNegocios_PV.LN_Promociones()).GuardarDevolucionesTransferenciaAutomatica(dsTablas, fecha);
            else
                return (new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient()).LN_Promociones_GuardarDevolucionesTransferenciaAutomatica(dsTablas, fecha);
        }



        /// <summary>
        /// Returns each article code and description at most once (distinct). An article qualifies
        /// when its status is 'A' and it appears in an active service row that belongs to an active
        /// company. This method does not check the head-office link.
        /// </summary>
        public DataTable obtenerProductosRecargas()
        {
            string consulta = @"select distinct a.codigo, a.descripcion FROM [EasygestionEmpresarial].[dbo].[bn_Servicios_articulos] as sa with(nolock)
              inner join [EasygestionEmpresarial].[dbo].[bn_Empresa] as e with (nolock) on sa.codigo_empresa=e.codigo_empresa and e.estado='ACTIVO'
              inner join [EasygestionEmpresarial].[dbo].[tbl_articulos] as a  with (nolock) on a.codigo=sa.codigo and status='A'
              where sa.estado='ACTIVO'";
            return EjecutarConsulta(consulta);
        }



        /// <summary>
        /// The trns column joins the transfer type and the transfer code with nothing in between.
        /// For example, type "TM" and code 15 give "TM15". The tr_trns column keeps the plain code.
        /// </summary>
        public DataTable obtenerTransferenciasPendientes(string oficina)
        {
            if (MetodoVerificarConeccionMatriz())
            {
                string consulta = @"SELECT cast(tmc_tipo as nvarchar(10))+''+cast(tmc_codigo_transferencia as nvarchar(8)) trns,tmc_codigo_transferencia tr_trns  FROM matriz.EasygestionEmpresarial.ai.tbl_TransferenciasMasivasCab with(nolock) where tmc_estado_cabecera='PENDIENTE' and tmc_id_oficina_origen='" + EscaparTextoSql(oficina) + "'";
                return EjecutarConsulta(consulta);
            }
            else
                return new DataTable();
        }

        public DataTable obtenerTransferencias(string oficina, string codigoTM)
        {
            if (MetodoVerificarConeccionMatriz())
            {
                string consulta = @"SELECT * FROM matriz.EasygestionEmpresarial.ai.tbl_TransferenciasMasivasCab with(nolock) where tmc_codigo_transferencia= '" + EscaparTextoSql(codigoTM) + "' and tmc_estado_cabecera='PENDIENTE' and tmc_id_oficina_origen='" + EscaparTextoSql(oficina) + "'";
                return EjecutarConsulta(consulta);
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Detail lines are included only when the detail is ACTIVO and its header is still
        /// PENDIENTE. The columns TRD_CANF, TRD_CANFF, stock_entero and stock_fraccion are always 0
        /// here. The requested whole and fraction quantities appear twice, under two different
        /// column names.
        /// </summary>
        public DataTable obtenerDetalleTransferencia(string codigoTM)
        {
            if (MetodoVerificarConeccionMatriz())
            {
                string consulta = @" SELECT d.tmd_codigo_transferencia,tmd_codigo PR_COD,a.descripcion DESCRIPCION,0 TRD_CANF,0  TRD_CANFF,d.tmd_entero_solicitado entero,d.tmd_fraccion_solicitado fraccion,d.tmd_entero_solicitado entsol,d.tmd_fraccion_solicitado fracsol, 0 stock_entero,0 stock_fraccion,a.valor_pos,d.tmd_fecha_ingreso,d.tmd_fecha_modificacion,d.tmd_usuario_ingreso,d.tmd_usuario_modificacion,d.tmd_estado_detalle FROM matriz.EasygestionEmpresarial.ai.tbl_TransferenciasMasivasDet d with(nolock) " +
                                    @" inner join matriz.EasygestionEmpresarial.ai.tbl_TransferenciasMasivasCab c with(nolock) on c.tmc_codigo_transferencia = d.tmd_codigo_transferencia and d.tmd_estado_detalle = 'ACTIVO' " +
                                    @" inner join EasygestionEmpresarial.dbo.tbl_articulos a with(nolock) on d.tmd_codigo = a.codigo " +
                                    @" where c.tmc_codigo_transferencia = '" + EscaparTextoSql(codigoTM) + "' and c.tmc_estado_cabecera = 'PENDIENTE'";
                return EjecutarConsulta(consulta);
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// The update applies only while the header still has estadoActual and belongs to the given
        /// office. This means a transfer that has already left that state is not overwritten. The
        /// return value is whatever EjecutarConsulta produces for an UPDATE statement.
        /// </summary>
        public DataTable actualizarTransferenciasMatriz(string oficina, string codigoTM, string estadoNuevo, string estadoActual)
        {
            if (MetodoVerificarConeccionMatriz())
            {
                string consulta = @"update matriz.EasygestionEmpresarial.ai.tbl_TransferenciasMasivasCab set tmc_estado_cabecera='" + EscaparTextoSql(estadoNuevo) + "' where tmc_codigo_transferencia= '" + EscaparTextoSql(codigoTM) + "' and tmc_estado_cabecera='" + EscaparTextoSql(estadoActual) + "' and tmc_id_oficina_origen='" + EscaparTextoSql(oficina) + "'";
                return EjecutarConsulta(consulta);
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// The oficinas value is placed unchanged inside IN (...), so it must already be a quoted
        /// list. If the "matriz" query throws, the same query runs again through the LNK_SRV25
        /// prefix. That second attempt is outside the try, so its own exception reaches the caller.
        /// When the link check returns false, the method returns an empty table and does not use
        /// the fallback.
        /// </summary>
        public DataTable ObtenerzZonas(string oficinas)
        {
            try
            {
                if (MetodoVerificarConeccionMatriz())
                {
                    string consultaZona = @"select distinct zt.AZT_OFICINA oficina,zt.AZT_NOMBRE nombre,zt.AZT_DIRECCION1 direccion, zt.AZT_ZONA zona,l.nombre ciudad  from matriz.tranporte.dbo.Asignacion_zona_traspasos zt with(nolock) " +
                                             @" inner join matriz.tranporte.dbo.tbl_localidad l with(nolock) on l.id_zona = zt.azt_zona and zt.id_localidad = l.id  where azt_oficina in(" + oficinas + ")";
                    return EjecutarConsulta(consultaZona);
                }
                else
                    return new DataTable();
            }
            catch (Exception)
            {
                string consultaZona = @"select distinct zt.AZT_OFICINA oficina,zt.AZT_NOMBRE nombre,zt.AZT_DIRECCION1 direccion, zt.AZT_ZONA zona,l.nombre ciudad  from LNK_SRV25.tranporte.dbo.Asignacion_zona_traspasos zt with(nolock) " +
                                     @" inner join LNK_SRV25.tranporte.dbo.tbl_localidad l with(nolock) on l.id_zona = zt.azt_zona and zt.id_localidad = l.id  where azt_oficina in(" + oficinas + ")";
                return EjecutarConsulta(consultaZona);
            }
        }

        /// <summary>
        /// Runs three stored procedures for the same order code. The resulting tables are named
        /// dt_pf, dt_pd and dt_pm, and callers must look them up by those names. An exception from
        /// any of the three calls reaches the caller.
        /// </summary>
        public DataSet ResumenPedido(long codigo)
        {
            DataSet dsPedido = new DataSet();

            string sql = " EXEC [ServicioDomicilio].dbo.PA_SD_DatosPedidoFarmacia " + codigo.ToString();
            DataTable dtPedidoFarmacia = EjecutarConsulta(sql); dtPedidoFarmacia.TableName = "dt_pf";
            sql = " EXEC [ServicioDomicilio].dbo.PA_SD_DatosPedidoDetalle " + codigo.ToString();
            DataTable dtPedidoDetalle = EjecutarConsulta(sql); dtPedidoDetalle.TableName = "dt_pd";
            sql = " EXEC [ServicioDomicilio].dbo.PA_SD_DatosPedidoMotorizado " + codigo.ToString();
            DataTable dtPedidoMotorizado = EjecutarConsulta(sql); dtPedidoMotorizado.TableName = "dt_pm";

            dsPedido.Tables.Add(dtPedidoFarmacia);
            dsPedido.Tables.Add(dtPedidoDetalle);
            dsPedido.Tables.Add(dtPedidoMotorizado);

            return dsPedido;

        }

        /// <summary>
        /// Loads six tables for the same pca_codigo and names each one after its source table. The
        /// exception is SD_Pedidos_Cab, which is added under the name SD_Pedido_Cabecera, so
        /// callers must use that name.
        /// </summary>
        public DataSet InformacionFormasPago(long pca_codigo)
        {

            DataSet dsFormasPago = new DataSet();

            string consulta = @"SELECT * FROM [ServicioDomicilio].dbo.SD_TMP_FPago WHERE pca_codigo=" + pca_codigo.ToString();
            DataTable dt = EjecutarConsulta(consulta);
            dt.TableName = "SD_TMP_FPago";
            dsFormasPago.Tables.Add(dt);

            consulta = @"SELECT * FROM [ServicioDomicilio].dbo.SD_TMP_Formas_Pago WHERE pca_codigo=" + pca_codigo.ToString();
            dt = EjecutarConsulta(consulta);
            dt.TableName = "SD_TMP_Formas_Pago";
            dsFormasPago.Tables.Add(dt);


            consulta = @"SELECT * FROM [ServicioDomicilio].dbo.SD_TMP_FPCheque WHERE pca_codigo=" + pca_codigo.ToString();
            dt = EjecutarConsulta(consulta);
            dt.TableName = "SD_TMP_FPCheque";
            dsFormasPago.Tables.Add(dt);

            consulta = @"SELECT * FROM [ServicioDomicilio].dbo.SD_TMP_FPTarjetas WHERE pca_codigo=" + pca_codigo.ToString();
            dt = EjecutarConsulta(consulta);
            dt.TableName = "SD_TMP_FPTarjetas";
            dsFormasPago.Tables.Add(dt);

            consulta = @"SELECT * FROM [ServicioDomicilio].dbo.SD_TMP_FPConvenioParametros WHERE pca_codigo=" + pca_codigo.ToString();
            dt = EjecutarConsulta(consulta);
            dt.TableName = "SD_TMP_FPConvenioParametros";
            dsFormasPago.Tables.Add(dt);

            consulta = @"SELECT * FROM [ServicioDomicilio].dbo.SD_Pedidos_Cab WHERE pca_codigo=" + pca_codigo.ToString();
            dt = EjecutarConsulta(consulta);
            dt.TableName = "SD_Pedido_Cabecera";
            dsFormasPago.Tables.Add(dt);



            return dsFormasPago;

        }

        /// <summary>
        /// Returns at most 10 active riders assigned to the office. The assignment row must also be
        /// active. The pedidos column holds the literal 2 on every row.
        /// </summary>
        public DataTable obtenerMotorizadosPedidos(string oficina)
        {
            string consulta = @"select  top(10) mot_cedula as cedula, concat(mot_nombre, ' ', mot_apellido) as motorizado, mot_telefono as telefono, 2 as pedidos 
                from [ServicioDomicilio].[dbo].[SD_Motorizado] as m with (nolock)
                inner join [ServicioDomicilio].[dbo].[SD_REL_MotorizadoOficina] as mo with (nolock) on m.mot_codigo=mo.mot_codigo
                where mot_estado='ACTIVO' and mto_estado='ACTIVO'  and oficina='" + EscaparTextoSql(oficina) + "'";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the empty column layout of the rider request table.
        /// </summary>
        public DataTable obtenerEstructuraSolicitudMotorizado(string oficina)
        {
            string consulta = @"SELECT TOP (0) * FROM [ServicioDomicilio].[sd].[tbl_SolicitudMotorizado]";
            return EjecutarConsulta(consulta);
        }

        /// <summary>
        /// Returns the empty column layout of the rider-order header table.
        /// </summary>
        public DataTable obtenerEstructuraAsignacionMotorizado(string oficina)
        {
            string consulta = @"SELECT TOP (0) * FROM [ServicioDomicilio].[dbo].[SD_MotorizadoPedido_Cab]";
            return EjecutarConsulta(consulta);
        }



        public DataTable GuardarTransferenciaAutomaticaBC(DataSet dsTablas, DateTime fecha)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return (new LogicaNegocios_PV.LN_Promociones()).GuardarTransferenciaAutomaticaBC(dsTablas, fecha);
            else
                return (new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient()).LN_Promociones_GuardarTransferenciaAutomaticaBC(dsTablas, fecha);
        }

        /// <summary>
        /// The message starts as "No existe enlace a matriz" and is returned unchanged when
        /// ValidarEnlaceMatriz fails. Any exception later in the method returns "ERROR: " followed
        /// by the exception message.
        /// </summary>
        public string GuardarEstructuraPedidoMatriz(DataTable cab, DataTable det)
        {
            string mensaje = "No existe enlace a matriz";
            try
            {
                if (ValidarEnlaceMatriz())
                {
                    // These top 0 queries give empty tables with the head-office layout. Rows
                    // added to them are in the Added state, which is how the new header and detail
                    // rows go to GrabarDataSetBC.
                    DataTable dtCab = EjecutarConsultaMatriz("select top 0 * from [EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_cab] with(nolock)");

                    DataTable dtDet = EjecutarConsultaMatriz("select top 0 * from [EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_det] with(nolock)");
                    foreach (DataRow r in cab.Rows)
                    {
                        DataRow nr = dtCab.NewRow();

                        nr["tbcc_num_pedido"] = r["tbcc_num_pedido"];
                        nr["tbcc_sucursal"] = r["tbcc_sucursal"];
                        nr["tbcc_compania"] = r["tbcc_compania"];
                        nr["tbcc_oficina"] = r["tbcc_oficina"];
                        nr["tbcc_fecha"] = r["tbcc_fecha"];

                        nr["tbcc_usuario"] = r["tbcc_usuario"];

                        // Every header copied to head office starts as PENDIENTE with envio_pos
                        // "P", whatever values the caller's rows hold.
                        nr["tbcc_estado"] = "PENDIENTE";
                        nr["tbcc_tipo"] = r["tbcc_tipo"];

                        nr["tbcc_retira_matriz"] = r["tbcc_retira_matriz"];
                        nr["tbcc_tipo_documento_retira"] = r["tbcc_tipo_documento_retira"];
                        nr["tbcc_cedula_retira"] = r["tbcc_cedula_retira"];
                        nr["tbcc_nombre_retira"] = r["tbcc_nombre_retira"];
                        nr["tbcc_serie_factura"] = r["tbcc_serie_factura"];

                        nr["envio_pos"] = "P";

                        dtCab.Rows.Add(nr);
                    }

                    StringBuilder itemIN = new StringBuilder();
                    // The list starts with '' so the IN clause is valid even when det has no rows.
                    // For example, codes A1 and B2 give '','A1','B2'.
                    itemIN.Append("''");
                    foreach (DataRow r in det.Rows)
                    {
                        DataRow nr = dtDet.NewRow();

                        nr["tbcd_num_pedido"] = r["tbcd_num_pedido"];
                        nr["tbcd_codigo"] = r["tbcd_codigo"];
                        nr["tbcd_cantidad_pedida"] = r["tbcd_cantidad_pedida"];
                        nr["envio_pos"] = "P";

                        itemIN.Append(",'" + EscaparTextoSql(r["tbcd_codigo"]?.ToString()) + "'");
                        dtDet.Rows.Add(nr);

                    }

                    dtCab.TableName = "[EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_cab]";
                    dtCab.PrimaryKey = new DataColumn[] { dtCab.Columns["tbcc_num_pedido"] };
                    dtDet.TableName = "[EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_det]";
                    // Setting this key throws if det holds the same order number and code twice.
                    // The exception is caught below, and the method returns an "ERROR: " message.
                    dtDet.PrimaryKey = new DataColumn[] { dtDet.Columns["tbcd_num_pedido"], dtDet.Columns["tbcd_codigo"] };

                    string sql = "select * from [EasyGestionEmpresarial].dbo.tbl_bodegaproducto with(nolock) where idbodega='001' and codigo in(" + itemIN.ToString() + ")";
                    DataTable dtProductos = EjecutarConsultaMatriz(sql);

                    // Adds each ordered quantity to the reserved count of the product rows fetched
                    // with idbodega '001'. A negative reserved count is replaced by the ordered
                    // quantity instead of having it added. For example, reserved 5 plus ordered 3
                    // gives 8, and reserved -2 with ordered 3 gives 3. Only the first matching
                    // detail row is used.
                    foreach (DataRow r in dtProductos.Rows)
                    {
                        DataRow[] dr = dtDet.Select("tbcd_codigo = '" + r["codigo"].ToString() + "'");
                        if (dr != null && dr.Length > 0)
                        {
                            if (int.Parse(r["reservados"].ToString()) < 0)
                                r["reservados"] = int.Parse(dr[0]["tbcd_cantidad_pedida"].ToString());
                            else
                                r["reservados"] = int.Parse(r["reservados"].ToString()) + int.Parse(dr[0]["tbcd_cantidad_pedida"].ToString());
                        }
                    }

                    // AcceptChanges puts every row in the Unchanged state, because SetModified
                    // throws on rows in any other state. The loop then marks every fetched product
                    // row as Modified, including rows whose value did not change.
                    dtProductos.AcceptChanges();
                    for (int i = 0; i < dtProductos.Rows.Count; i++)
                    {
                        dtProductos.Rows[i].SetModified();
                    }

                    dtProductos.TableName = "[EasyGestionEmpresarial].dbo.tbl_bodegaproducto";
                    dtProductos.PrimaryKey = new DataColumn[] { dtProductos.Columns["Compania"], dtProductos.Columns["idbodega"], dtProductos.Columns["codigo"] };

                    // The server address comes from the local Tablas row IP_WSMATRIZ. If that row
                    // is missing, Rows[0] throws before the flags are set. SD_esPedido and
                    // sd_ipServidorF are shared fields read while GrabarDataSetBC runs. They are
                    // cleared only after it returns normally.
                    sql = "SELECT * FROM EasyFacturas_Data.dbo.Tablas WITH(NOLOCK) WHERE IDTabla='IP_WSMATRIZ'";
                    DataTable dt = EjecutarConsulta(sql);
                    SD_esPedido = true;
                    sd_ipServidorF = dt.Rows[0]["TABLADescripcion"].ToString();

                    DataSet ds = new DataSet();
                    ds.Tables.Add(dtCab);
                    ds.Tables.Add(dtDet);
                    ds.Tables.Add(dtProductos);

                    // The DataSet holds the header, the detail and the products in that order, and
                    // GrabarDataSetBC's message becomes the method's result.
                    mensaje = GrabarDataSetBC(ds);

                    SD_esPedido = false;
                    sd_ipServidorF = "";

                    return mensaje;
                }
                else
                    return mensaje;
            }
            catch (Exception ex)
            {
                return "ERROR: " + ex.Message;
            }
        }

        /// <summary>
        /// Reverses a saved order using the order number from the first header row. Reserved counts
        /// are reduced by the caller's det quantities, not by values read from head office. If no
        /// header is found, control falls through to the "no existe enlace a matriz" message.
        /// </summary>
        public string reversarpedidomatriz(DataTable cab, DataTable det)
        {
            if (ValidarEnlaceMatriz())
            {
                try
                {
                    DataTable dt = EjecutarConsultaMatriz("select * from [EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_cab] with(nolock) where tbcc_num_pedido='" + EscaparTextoSql(cab.Rows[0]["tbcc_num_pedido"].ToString()) + "'");

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The header is marked ANULADO. AcceptChanges keeps that value, and
                        // SetModified then puts the row in the Modified state so it is sent as an
                        // update.
                        dt.Rows[0]["tbcc_estado"] = "ANULADO";


                        dt.AcceptChanges();
                        dt.Rows[0].SetModified();

                        StringBuilder itemIN = new StringBuilder();
                        itemIN.Append("''");
                        foreach (DataRow det_anula in det.Rows)
                        {
                            itemIN.Append(",'" + EscaparTextoSql(det_anula["tbcd_codigo"]?.ToString()) + "'");
                        }

                        string sql = "select * from [EasyGestionEmpresarial].dbo.tbl_bodegaproducto with(nolock) where idbodega='001' and codigo in(" + itemIN.ToString() + ")";
                        DataTable dtProductos = EjecutarConsultaMatriz(sql);

                        foreach (DataRow r in dtProductos.Rows)
                        {
                            DataRow[] dr = det.Select("tbcd_codigo = '" + r["codigo"].ToString() + "'");
                            if (dr != null && dr.Length > 0)
                            {

                                // Subtracts the ordered quantity from the reserved count and never
                                // goes below 0. For example, reserved 8 minus ordered 3 gives 5,
                                // and reserved 2 minus ordered 3 gives 0.
                                if (int.Parse(r["reservados"].ToString()) - int.Parse(dr[0]["tbcd_cantidad_pedida"].ToString()) < 0)
                                    r["reservados"] = 0;
                                else
                                    r["reservados"] = int.Parse(r["reservados"].ToString()) - int.Parse(dr[0]["tbcd_cantidad_pedida"].ToString());

                            }
                        }

                        dtProductos.AcceptChanges();
                        for (int i = 0; i < dtProductos.Rows.Count; i++)
                        {
                            dtProductos.Rows[i].SetModified();
                        }

                        dt.TableName = "[EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_cab]";
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["tbcc_num_pedido"] };

                        dtProductos.TableName = "[EasyGestionEmpresarial].dbo.tbl_bodegaproducto";
                        dtProductos.PrimaryKey = new DataColumn[] { dtProductos.Columns["Compania"], dtProductos.Columns["idbodega"], dtProductos.Columns["codigo"] };

                        // This lookup uses the IP_MATRIZ row, while the save path uses
                        // IP_WSMATRIZ. The same set-then-clear handling of the shared fields
                        // applies around GrabarDataSetBC.
                        sql = "SELECT * FROM EasyFacturas_Data.dbo.Tablas WITH(NOLOCK) WHERE IDTabla='IP_MATRIZ'";
                        DataTable dtIpMatriz = EjecutarConsulta(sql);
                        SD_esPedido = true;
                        sd_ipServidorF = dtIpMatriz.Rows[0]["TABLADescripcion"].ToString();

                        DataSet dsReverso = new DataSet();
                        dsReverso.Tables.Add(dt);
                        dsReverso.Tables.Add(dtProductos);

                        string mensaje = GrabarDataSetBC(dsReverso);

                        SD_esPedido = false;
                        sd_ipServidorF = "";

                        return mensaje;
                    }
                }
                catch (Exception ex)
                {
                    // Here the exception text is returned without the "ERROR: " prefix that the
                    // save path adds.
                    return ex.Message;
                }
            }
            return "no existe enlace a matriz";
        }

        /// <summary>
        /// Returns the table with the new value of the num_sec_ppf sequence. It returns null when
        /// the link is down, when no row comes back, or when any exception occurs, so callers must
        /// check for null.
        /// </summary>
        public DataTable ObtenerSecuencialPPM()
        {
            try
            {
                if (MetodoVerificarConeccionMatriz())
                {
                    // The sequence moves on and is read in one transaction, so two terminals never get the same number.
                    string sql = "begin tran update [EasygestionEmpresarial].[dbo].[tbl_Ambiente_Secuenciales] set secuencia=secuencia+1 where nombre_secuencia='num_sec_ppf' "
                        + "select * FROM [EasygestionEmpresarial].[dbo].[tbl_Ambiente_Secuenciales] where nombre_secuencia='num_sec_ppf' commit";
                    DataTable dtSecuencial = EjecutarConsultaMatriz(sql);
                    if (dtSecuencial != null && dtSecuencial.Rows.Count > 0)
                    {
                        return dtSecuencial;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the empty layouts of the transfer header and detail tables, read through the
        /// local connection with EjecutarConsulta. The tables are named with the short "inv."
        /// schema form.
        /// </summary>
        public DataSet GetEstructuraPPM()
        {
            DataSet ds = new DataSet();
            string sql = "select top 0 * from [EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_cab] with(nolock)";
            DataTable dtCab = EjecutarConsulta(sql);
            dtCab.TableName = "inv.tbl_TransferenciaBC_cab";
            ds.Tables.Add(dtCab);

            sql = "select top 0 * from [EasygestionEmpresarial].[inv].[tbl_TransferenciaBC_det] with(nolock)";
            DataTable dtDet = EjecutarConsulta(sql);
            dtDet.TableName = "inv.tbl_TransferenciaBC_det";
            ds.Tables.Add(dtDet);

            return ds;
        }



        /// <summary>
        /// The producto value goes unchanged into IN (...), so it must be a quoted, comma-separated
        /// list. The query runs against head office without checking the link first.
        /// </summary>
        public DataTable getStockOficinaTransferencia(string producto)
        {
            string consulta = "select * from easygestionempresarial.trans.vta_ObtenerStockOficinaTransferencia where codigo in(" + producto + ")";
            return EjecutarConsultaMatriz(consulta);
        }

        /// <summary>
        /// Both oficina and producto go unchanged into IN lists, so each must already be quoted and
        /// comma-separated.
        /// </summary>
        public DataTable getDatosParametrizacion(string producto, string oficina)
        {
            string consulta = "select * from [EasygestionEmpresarial].inv.vta_DatosParametrizacion where oficina in(" + oficina + ") and codigo in(" + producto + ")";
            return EjecutarConsultaMatriz(consulta);
        }

        /// <summary>
        /// First reads the local warehouse of each product. If no rows come back, or if any product
        /// has a null bodega, the whole result is replaced by the aisle view from head office. For
        /// example, when one of three codes has no bodega, all three codes come from the view.
        /// Otherwise the local rows are returned with an empty pasillo. When the link check fails,
        /// the method returns null instead of an empty table.
        /// </summary>
        public DataTable getPasilloUbicacion(string producto)
        {

            string consulta = "";
            if (MetodoVerificarConeccionMatriz())
            {
                try
                {
                    bool esLocal = false;

                    consulta = "select arc_codigo codigo,'' pasillo,arc_bodega_pertenece bodega from [dbo].[SI_Articulo_Complemento] with(nolock) where arc_codigo in(" + producto + ")";
                    DataTable dtLocal = EjecutarConsulta(consulta);
                    if (dtLocal != null && dtLocal.Rows.Count > 0)
                    {
                        dtLocal.DefaultView.RowFilter = "bodega is NULL";
                        DataTable dtLocalOcultas = dtLocal.DefaultView.ToTable();
                        if (dtLocalOcultas != null && dtLocalOcultas.Rows.Count > 0)
                            esLocal = true;
                    }
                    else esLocal = true;

                    if (esLocal)
                    {
                        consulta = "select * from matriz.tranporte.pl.vta_PasilloBodega where codigo in(" + producto + ")";
                        dtLocal = EjecutarConsulta(consulta);
                    }

                    return dtLocal;
                }
                catch (Exception ex2)
                {
                    // Repeats the same decision after an exception. The only difference is that it
                    // reads the aisle view through the LNK_SRV25 prefix. An exception thrown here
                    // reaches the caller.
                    bool esLocal = false;

                    consulta = "select arc_codigo codigo,'' pasillo,arc_bodega_pertenece bodega from [dbo].[SI_Articulo_Complemento] with(nolock) where arc_codigo in(" + producto + ")";
                    DataTable dtLocal = EjecutarConsulta(consulta);
                    if (dtLocal != null && dtLocal.Rows.Count > 0)
                    {
                        dtLocal.DefaultView.RowFilter = "bodega is NULL";
                        DataTable dtLocalOcultas = dtLocal.DefaultView.ToTable();
                        if (dtLocalOcultas != null && dtLocalOcultas.Rows.Count > 0)
                            esLocal = true;
                    }
                    else esLocal = true;

                    if (esLocal)
                    {
                        consulta = "select * from LNK_SRV25.tranporte.pl.vta_PasilloBodega where codigo in(" + producto + ")";
                        dtLocal = EjecutarConsulta(consulta);
                    }

                    return dtLocal;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the ipServidor value of the first row. If the table is empty, Rows[0] throws,
        /// and that exception is not caught here.
        /// </summary>
        public string obtenerServidorFarmacia()
        {
            string ipServidorFarmacia = "";
            string sql = "SELECT TOP(1)[ipServidor] FROM[EasyGestionEmpresarial].[dbo].[PV_IPSERVIDOR]";
            DataTable dt = EjecutarConsulta(sql);
            ipServidorFarmacia = dt.Rows[0][0].ToString();

            return ipServidorFarmacia;
        }

        /// <summary>
        /// Only the uppercase ASCII letters A to Z count, and string.Contains compares them
        /// ordinally. For example, "12B" gives true, while "abc" and "Ñ1" give false. A null texto
        /// throws inside the try, and the method returns false.
        /// </summary>
        public bool contieneLetras(string texto)
        {
            bool contiene = false;
            try
            {
                if (texto.Contains("A") || texto.Contains("B") || texto.Contains("C") || texto.Contains("D") || texto.Contains("E") ||
                texto.Contains("F") || texto.Contains("G") || texto.Contains("H") || texto.Contains("I") || texto.Contains("J") || texto.Contains("K") ||
                texto.Contains("L") || texto.Contains("M") || texto.Contains("N") || texto.Contains("O") || texto.Contains("P") || texto.Contains("Q") ||
                texto.Contains("R") || texto.Contains("S") || texto.Contains("T") || texto.Contains("U") || texto.Contains("V") || texto.Contains("W") ||
                texto.Contains("X") || texto.Contains("Y") || texto.Contains("Z"))
                {
                    contiene = true;
                }

                return contiene;

            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
