/*
 * Builds T-SQL text for point-of-sale queries and updates on cash payments, credit-note exchange
 * campaigns, gift cards, payment forms and informative messages, and runs it through a new
 * ws_pventa SOAP client that returns the rows as a DataTable. String arguments placed between
 * quotes first go through the private escaping helpers at the end of the class, which double every
 * single quote. Gift-card operations with their own business logic are sent either to a local
 * LN_TarjetaRegalo instance or to the web-service method of the same name, depending on whether
 * UbicacionLogicaNegocio is "LOCAL". Some reports point the client at the host in IPFarmacia, and
 * card lookups go through EjecutarConsultaMatriz instead. Failures are handled per method: some
 * return null, some an empty DataTable, and others let the exception reach the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using ConsultasRenvovel;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        #region "PAGOS POR EFECTIVO"
        /// <summary>
        /// Lists OK cash payments registered between fechaInic and fechaFin for the cash register
        /// given in usuario; returns null if building the client or running the query throws.
        /// </summary>
        public DataTable Wester_DatosPago(String usuario, DateTime fechaInic, DateTime fechaFin)
        {
            try
            {
                // Joins each transaction to its movement row where wut_serie_comprobante equals
                // NumeroTransaccion. BETWEEN includes both ends of the range. 'Forma Pago' is
                // always the literal 'Efectivo', and the comment column is returned as 'Nro
                // Pedido'.
                String sqlCadena =
                    "SELECT [wut_serie_comprobante] as 'Comprobante' " +
                        ",[wut_cliente] as 'Cliente' " +
                        ",[wut_valor] as 'Valor'  " +
                        ",[wut_fecha_registro] as 'Fecha'" +
                        ",'Efectivo' as 'Forma Pago'" +
                        ",[wut_comentario] as 'Nro Pedido' " +
                    " FROM [EasyGestionEmpresarial].[pv].[tbl_WesternUnionTransaccion] w with(nolock) " +
                    " inner join [EasyPagos].[dbo].[C_MOVIMIENTOS] m with(nolock) " +
                    " on m.[NumeroTransaccion] = w.[wut_serie_comprobante] " +
                    " where [wut_fecha_registro] between '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "' and '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "' and [wut_estado] ='OK' and CodigoCaja ='" + EscaparValorSql(usuario) + "'";

                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
               if (!UbicacionSistema.Equals("FARMACIA") && this.IPFarmacia != "")
                {

                    serviciowcf.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
                }

                return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
            }
            catch (Exception)
            {
                // Any exception becomes null, so callers must check for null before reading rows.
                return null;
            }
        }


        #endregion

        #region CNC_(CANJES NOTAS CREDITO)


        /// <summary>
        /// Returns the active exchange campaigns that apply to this office or branch: those for all
        /// dependencies, plus those linked to the office, plus those linked to the branch.
        /// </summary>
        public DataTable CNC_Obtener_ParametrizacionCanjes(string oficina,string sucursal)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();

            // All three branches require cnc_estado 'ACTIVO', a start date already reached, and an
            // end date not yet passed or cnc_es_indefinido 'S'. The office branch needs
            // cnc_tipo_dependencia 'O' and an ACTIVO link row, and the branch part needs 'S' and
            // an ACTIVO link row. UNION ALL keeps duplicates, and the final ORDER BY sorts the
            // combined rows, newest registration first.
            String sqlCadena = @"SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_CanjeNotasCredito] with(nolock) 
            where [cnc_estado] ='ACTIVO' and cnc_toda_dependencia='S' and [cnc_fecha_inicio] <= GETDATE() and ([cnc_fecha_fin] >= getdate() or [cnc_es_indefinido] ='S') 
            Union All
            SELECT canje.* FROM [EasyGestionEmpresarial].[par].[tbl_par_CanjeNotasCredito] canje with(nolock) inner join
            [EasyGestionEmpresarial].[par].[tbl_par_CanjeOficina] cofi with(nolock) on canje.cnc_codigo=cofi.cnc_codigo
            where [cnc_estado] ='ACTIVO' and [cnc_fecha_inicio] <= GETDATE() and ([cnc_fecha_fin] >= getdate() or [cnc_es_indefinido] ='S') 
            and cnc_tipo_dependencia='O' and cnc_toda_dependencia='N' and cof_estado ='ACTIVO' and [cof_oficina]='" + EscaparValorSql(oficina) + "'" + @"
            Union ALL
            SELECT canje.* FROM [EasyGestionEmpresarial].[par].[tbl_par_CanjeNotasCredito] canje with(nolock) inner join
            [EasyGestionEmpresarial].[par].[tbl_par_CanjeSucursal] csuc with(nolock) on canje.cnc_codigo=csuc.cnc_codigo
            where [cnc_estado] ='ACTIVO' and [cnc_fecha_inicio] <= GETDATE() and ([cnc_fecha_fin] >= getdate() or [cnc_es_indefinido] ='S') 
            and cnc_tipo_dependencia='S' and cnc_toda_dependencia='N' and csu_estado ='ACTIVO' and [csu_sucursal] ='" + EscaparValorSql(sucursal) + "'" + @"
            order by cnc_fecha_registro desc";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Overload with no location filter. A campaign qualifies if it is active and is either
        /// principal, indefinite, or inside its date window.
        /// </summary>
        public DataTable CNC_Obtener_ParametrizacionCanjes()
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();

            // Principal (cnc_principal 'S') and indefinite campaigns pass whatever their dates;
            // every other campaign must have started and not yet ended.
            String sqlCadena = "  SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_CanjeNotasCredito] with(nolock) " +
                " where [cnc_estado] ='ACTIVO' and ( cnc_principal ='S' or [cnc_es_indefinido] ='S' or ([cnc_fecha_inicio] <= GETDATE() and [cnc_fecha_fin] >= getdate()) ) " +
                " order by cnc_fecha_registro desc ";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }



        /// <summary>
        /// Returns the ACTIVO link rows between campaign cod and the given office; an empty table
        /// means the campaign is not assigned to that office.
        /// </summary>
        public DataTable CNC_Obtener_ParametrizacionCanjesOficina(string cod, string oficina)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select * from [EasyGestionEmpresarial].[par].[tbl_par_CanjeOficina] with(nolock) where cnc_codigo='" + EscaparValorSql(cod) + "' and cof_estado ='ACTIVO' and [cof_oficina]='" + EscaparValorSql(oficina) + "'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }
        /// <summary>
        /// Same check as the office version, against the branch link table and csu_estado.
        /// </summary>
        public DataTable CNC_Obtener_ParametrizacionCanjesSucursal(string cod, string sucursal)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select * from [EasyGestionEmpresarial].[par].[tbl_par_CanjeSucursal] with(nolock) where cnc_codigo='" + EscaparValorSql(cod) + "' and csu_estado ='ACTIVO' and [csu_sucursal] ='" + EscaparValorSql(sucursal) + "'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }
        /// <summary>
        /// Returns the ACTIVO payment forms configured for campaign cod.
        /// </summary>
        public DataTable CNC_Obtener_ParametrizacionCanjesFormaPago(string cod)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select * from [EasyGestionEmpresarial].[par].[tbl_par_CanjeFormasPago] with(nolock) where [cnc_codigo] ='" + EscaparValorSql(cod) + "' and [cfp_estado] ='ACTIVO'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Sets the estado of every tbl_cxpagar row with this serie_factura. When esCanjeNC is
        /// true, a "(CANJE-yyyy/mm/dd)" tag with the server date is appended to the existing
        /// comentario.
        /// </summary>
        public void GEN_SetEstado_cxpagar(string serie_factura, string estado, Boolean esCanjeNC)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String comentario = "";
            // The fragment is SQL, not a literal: it turns the SET into comentario=comentario
            // +'(CANJE-'+convert(varchar(20),getdate(),111)+')'. Style 111 gives the yyyy/mm/dd
            // form.
            if (esCanjeNC)
                comentario = " +'(CANJE-'+convert(varchar(20),getdate(),111)+')' ";


            // The update and a follow-up SELECT of the row run as one batch through the same call;
            // the returned table is discarded, so callers learn nothing about how many rows
            // changed.
            String sqlCadena = "update [EasygestionEmpresarial].[dbo].[tbl_cxpagar] set estado='" + EscaparValorSql(estado) + "',comentario=comentario" + comentario + " where serie_factura ='" + EscaparValorSql(serie_factura) + "'; " +
            "select top 1 * from [EasygestionEmpresarial].[dbo].[tbl_cxpagar] with (nolock) where serie_factura ='" + EscaparValorSql(serie_factura) + "'";
            serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Returns at most one tbl_cxpagar row for the serie; with several matches, which row comes
        /// back is not fixed, since there is no ORDER BY.
        /// </summary>
        public DataTable obtener_Estado_cxpagar(string serie_factura)
        {

            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = @" select top 1 * from [EasygestionEmpresarial].[dbo].[tbl_cxpagar] with (nolock) where serie_factura ='" + EscaparValorSql(serie_factura) + "'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Matches the given value against the nombretransporte column of tbl_maestrofact, not
        /// against serie_factura.
        /// </summary>
        public DataTable ObtenerNC(string serie_factura)
        {

            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();

            String sqlCadena = @"select * from [EasygestionEmpresarial]..tbl_maestrofact with(nolock) where nombretransporte = '" + EscaparValorSql(serie_factura) + "'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        #endregion

        #region TARJETAS REGALO

        /// <summary>
        /// Computes the next ctr_id as the current maximum plus one. Example: max 41 gives 42. An
        /// empty table gives ISNULL 0, so 1, and a null or empty result from the service also
        /// returns 1.
        /// </summary>
        public int TR_secuencial_cupos_tarjeta_regalo()
        {
            String sqlCadena = "select isnull( max([ctr_id]),0) as 'id'  FROM [EasyGestionEmpresarial].[par].[tbl_par_CupoTarjetaRegalo] with(nolock)";
            var consulta = new ws_pventa.ws_pventaSoapClient();
            DataTable result = consulta.EjecutarConsultaNombreTabla(sqlCadena, "par.tbl_par_CupoTarjetaRegalo");
            if (result != null && result.Rows.Count > 0)
                return Convert.ToInt32(result.Rows[0]["id"].ToString()) + 1;
            else
                return 1;
        }
        /// <summary>
        /// where is appended right after the FROM clause, so it must be empty or a complete clause
        /// that starts with WHERE. At most 100 rows come back, in no guaranteed order.
        /// </summary>
        public DataTable TR_ObtenerCuposTarjetaRegalo(string where)
        {
            String sqlCadena =
           @" SELECT top (100) * FROM [EasyGestionEmpresarial].[par].[tbl_par_CupoTarjetaRegalo] (nolock) " + where;
            var consulta = new ws_pventa.ws_pventaSoapClient();
            return consulta.EjecutarConsultaNombreTabla(sqlCadena, "par.tbl_par_CupoTarjetaRegalo");
        }

        /// <summary>
        /// Like the other TR_ dispatchers below, this runs LN_TarjetaRegalo in-process when
        /// UbicacionLogicaNegocio is exactly "LOCAL", and otherwise calls the web-service method
        /// with the same arguments.
        /// </summary>
        public String TR_SecuencialCodigoTarjetasRegalo()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_TarjetaRegalo().SecuencialCodigoTarjetasRegalo();
            else
                return new ws_pventa.ws_pventaSoapClient().TR_SecuencialCodigoTarjetasRegalo();
        }
        /// <summary>
        /// The DataSet goes unchanged to whichever implementation is chosen; its returned string is
        /// passed back as is.
        /// </summary>
        public String TR_GrabarDataSet(DataSet ds)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_TarjetaRegalo().GrabarDataSet(ds);
            else
                return new ws_pventa.ws_pventaSoapClient().TR_GrabarDataSet(ds);
        }


        /// <summary>
        /// Search filters are passed through as strings; any parsing of the dates happens in the
        /// chosen implementation.
        /// </summary>
        public DataTable TR_BuscarCodigosCabTarjetaRegalo(string codigo, string descripcion, string fecha_inicio, string fecha_fin)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_TarjetaRegalo().BuscarCodigosCabTarjetaRegalo(codigo, descripcion, fecha_inicio, fecha_fin);
            else
                return new ws_pventa.ws_pventaSoapClient().TR_BuscarCodigosCabTarjetaRegalo(codigo, descripcion, fecha_inicio, fecha_fin);
        }

        /// <summary>
        /// Returns the detail rows for one gift-card header code, using the same local/remote
        /// dispatch.
        /// </summary>
        public DataTable TR_BuscarCodigosDetTarjetaRegalo(string codigoCab)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_TarjetaRegalo().BuscarCodigosDetTarjetaRegalo(codigoCab);
            else
                return new ws_pventa.ws_pventaSoapClient().TR_BuscarCodigosDetTarjetaRegalo(codigoCab);
        }

        /// <summary>
        /// Looks up the detail row for a physical card number. The query runs through
        /// EjecutarConsultaMatriz rather than the SOAP client.
        /// </summary>
        public DataTable TR_ObtenerCodigoByNumeroTarjeta(string numeroTarjeta)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select * from [EasyGestionEmpresarial].[par].[tbl_par_CodigoTarjetaRegalo_det] with (nolock) where ctrd_numero_tarjeta='" + EscaparValorSql(numeroTarjeta) + "'";
            return EjecutarConsultaMatriz(sqlCadena);
        }

        /// <summary>
        /// where is appended as a full clause (empty or starting with WHERE). At most 100 balance
        /// rows are returned, through EjecutarConsultaMatriz.
        /// </summary>
        public DataTable TR_ObtenerSaldosTarjeta_Mtz(string where)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select top 100 * from [EasyGestionEmpresarial].[pv].[tbl_TarjetaRegaloSaldo] with (nolock) " + where;
            return EjecutarConsultaMatriz(sqlCadena);
        }

        /// <summary>
        /// Returns the gift-card types from the local or remote implementation.
        /// </summary>
        public DataTable TR_ObtenerTarjetaRegaloTipo()
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LogicaNegocios_PV.LN_TarjetaRegalo().ObtenerTarjetaRegaloTipo();
            else
                return new ws_pventa.ws_pventaSoapClient().TR_ObtenerTarjetaRegaloTipo();
        }

        /// <summary>
        /// Creates a validity quota. All seven values are forwarded in the same order to the local
        /// or remote implementation, which returns its result string.
        /// </summary>
        public String TR_CrearCupoCaducidad(String ctr_id, Decimal ctr_valor, String ctr_tiempo_vigencia, String ctr_periodo_vigencia, String ctr_indefinido, String ctr_usuario, String ctr_estado)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                return new LogicaNegocios_PV.LN_TarjetaRegalo().CrearCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().TR_CrearCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
            }
        }
        /// <summary>
        /// Update counterpart of TR_CrearCupoCaducidad, with the same parameters and dispatch rule.
        /// </summary>
        public String TR_ActualizarCupoCaducidad(String ctr_id, Decimal ctr_valor, String ctr_tiempo_vigencia, String ctr_periodo_vigencia, String ctr_indefinido, String ctr_usuario, String ctr_estado)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
            {
                return new LogicaNegocios_PV.LN_TarjetaRegalo().ActualizarCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
            }
            else
            {
                return new ws_pventa.ws_pventaSoapClient().TR_ActualizarCupoCaducidad(ctr_id, ctr_valor, ctr_tiempo_vigencia, ctr_periodo_vigencia, ctr_indefinido, ctr_usuario, ctr_estado);
            }
        }

        /// <summary>
        /// Converts a payment-form abbreviation into its forma_pago code, considering only rows
        /// with Estado 'A'. With several matches it returns the first row; with none, or a null
        /// result, it returns "".
        /// </summary>
        public string GEN_Forma_PagobyAbreviatura(String abrev)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select forma_pago  from [EasyGestionEmpresarial].[dbo].[tbl_formapago] with(nolock) where Estado = 'A' and abreviatura ='" + EscaparValorSql(abrev) + "'";
            DataTable formapago = serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_par_FormaPago");
            if (formapago != null && formapago.Rows.Count > 0)
            {
                return formapago.Rows[0]["forma_pago"].ToString();
            }
            else
                return "";
        }



        /// <summary>
        /// Lists invoices for one user within a time range that were paid with any of the given
        /// payment forms: series, date, client name and the amount paid with that form.
        /// </summary>
        public DataTable GEN_ObtenerInformacionFacturasConsumoFormaPago(string fecha_inicio, string fecha_fin, string usuario, string formapago)
        {
            // formapago must be a list already joined by "','", e.g. "EF','TC", which becomes IN
            // ('EF','TC'). The date and user filters sit in the ON clause of the inner join and
            // still restrict the rows. The left join leaves nombre NULL for invoices with no
            // matching client. Unqualified tables resolve in the database the service connects to.
            String sqlCadena =
                @"SELECT  mf.serie_factura,mf.fecha_factura,cl.nombre_razon as nombre,DC.valor " +
                " FROM tbl_maestrofact AS MF WITH (nolock) INNER JOIN " +
                "  tbl_desglosecanc AS DC WITH (NOLOCK) ON " +
                " MF.Serie_Factura = DC.Serie_Factura AND  " +
                " MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal AND MF.tipo_documento = DC.tipo_documento " +
                " INNER JOIN " +
                "  [tbl_formapago] AS FP with(nolock) ON DC.forma_pago=FP.forma_pago   " +
                " AND mf.fechaHora_Factura between '" + EscaparValorSql(fecha_inicio) + "' and '" + EscaparValorSql(fecha_fin) + "'  " +
                " AND USERId='" + EscaparValorSql(usuario) + "'  " +
                " AND DC.forma_pago IN ( '" + EscaparValoresEntreComillasSql(formapago) + "' )  " +
                "left join tbl_clientes cl WITH(NOLOCK) on cl.numero_idcliente = mf.numero_idcliente ;";

            // Same endpoint redirection rule as Wester_DatosPago. Unlike that method there is no
            // try/catch, so failures reach the caller.
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            if (!UbicacionSistema.Equals("FARMACIA") && this.IPFarmacia != "")
            {

                serviciowcf.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            }

            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Runs the gift-card sales procedure for a date range and user; returns null on any
        /// exception.
        /// </summary>
        public DataTable TR_TarjetasRegaloConsolidado(string usuario, DateTime fechaInic, DateTime fechaFin)
        {
            try
            {
                // The procedure receives, in this order, the start and end formatted as yyyy/MM/dd
                // HH:mm:ss and then the escaped user.
                String sqlCadena = "execute PA_PV_ObtenerVentasTarjetasRegalo '" + fechaInic.ToString("yyyy/MM/dd HH:mm:ss") + "', '" + fechaFin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + EscaparValorSql(usuario) + "'";

                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                if (!UbicacionSistema.Equals("FARMACIA") && this.IPFarmacia != "")
                {

                    serviciowcf.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + this.IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
                }

                return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns every transaction recorded for one gift-card number, through
        /// EjecutarConsultaMatriz.
        /// </summary>
        public DataTable TR_ObtenerTransacciones(string numero_tarjeta)
        {
            try
            {
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlCadena = "select * from EasyGestionEmpresarial.[pv].[tbl_TarjetaRegaloTransaccion] tr with (nolock) where trs_numero_tarjeta='" + EscaparValorSql(numero_tarjeta) + "'";
                return EjecutarConsultaMatriz(sqlCadena);
            }
            catch
            {
                // Errors of any kind, including non-CLR exceptions caught by the bare catch,
                // become null.
                return null;
            }
           
        }

        /// <summary>
        /// Sends an XML payload and process name to the gift-card transaction procedure. It runs
        /// only when MetodoVerificarConeccionMatriz reports true; otherwise it returns an empty
        /// DataTable with no columns.
        /// </summary>
        public DataTable XML_tarjeta_regalo(String xml, String proceso)
        {
            if (MetodoVerificarConeccionMatriz())
            {
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                // The four-part name starting with Matriz makes SQL Server run the procedure on
                // the server named Matriz. The XML is escaped like any other string literal, so
                // quotes inside it are doubled.
                String sqlCadena = "execute Matriz.EasyGestionEmpresarial.pv.PA_PV_TransaccionTarjetaRegalo '" + EscaparValorSql(xml) + "','" + EscaparValorSql(proceso) + "'";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Returns the card rows whose codigo_alterno equals the given abbreviation.
        /// </summary>
        public DataTable Obtener_tbl_tarjeta_abrev(String abrev)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena =    "SELECT *  FROM [EasyGestionEmpresarial].[dbo].[tbl_tarjetas] with(nolock) where [codigo_alterno] ='"+EscaparValorSql(abrev) +"' ";
                              
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Reports whether an active exchange campaign exists with exactly these indefinite flag,
        /// start and end dates, dependency type and all-dependency flag. The dates are compared as
        /// the exact strings given, so they must be in a format SQL Server converts to the same
        /// values.
        /// </summary>
        public Boolean VerificarExistenciaCanjeFecha(string definida, string fechaini, string fechafin, string tipo, string estotal)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena =
                "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_CanjeNotasCredito] with(nolock) " +
                " where [cnc_es_indefinido] ='" + EscaparValorSql(definida) + "' and [cnc_fecha_inicio] ='" + EscaparValorSql(fechaini) + "' and [cnc_fecha_fin] ='" + EscaparValorSql(fechafin) + "' " +
                " and [cnc_estado] ='ACTIVO' and [cnc_tipo_dependencia] ='" + EscaparValorSql(tipo) + "' and [cnc_toda_dependencia] ='" + EscaparValorSql(estotal) + "' ";


            DataTable result = serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
            // Any row at all means a match; a null result counts as not found.
            if (result != null && result.Rows.Count > 0)
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Returns the health-authorization rows for an invoice series in the given state.
        /// </summary>
        public DataTable GEN_Obtener_Autorizacion_Salud(string serie_fact, string estado)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select *  FROM [EasyGestionEmpresarial].[dbo].[PV_AUTORIZACION_SALUD] with(nolock) where serie_factura ='" + EscaparValorSql(serie_fact) + "' and estado ='" + EscaparValorSql(estado) + "'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Returns the payment breakdown of an invoice joined to each payment form's definition.
        /// </summary>
        public DataTable GEN_Obtener_FormasPagoFactura(string serie_fact)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            // tbl_desglosecanc is fully qualified, but [dbo].[tbl_formapago] resolves in the
            // connection's current database. Both tables contribute columns to the * result.
            String sqlCadena = "select * FROM EasyGestionEmpresarial.[dbo].[tbl_desglosecanc] dc (nolock)  inner join [dbo].[tbl_formapago] fp (nolock) on dc.forma_pago = fp.forma_pago where serie_factura ='" + EscaparValorSql(serie_fact) + "' ";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Returns the ACTIVO custodian rows for the user from the MovimientosBovedaCaja database,
        /// in a table named BC_PAR_Custodios.
        /// </summary>
        public DataTable ObtenerCustodioFarmacia(string usuario)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select * from MovimientosBovedaCaja.dbo.BC_PAR_Custodios with(nolock) where cus_usuario_custodio = '" + EscaparValorSql(usuario) + "' and cus_estado = 'ACTIVO'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "BC_PAR_Custodios");
        }

        /// <summary>
        /// Looks up rows in PV_PAR_ClaveRecetaElectronica by description with cre_estado 'Activo'.
        /// </summary>
        public DataTable GEN_Obtener_Credenciales_Cheque(string descrip)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "SELECT * FROM [EasyGestionEmpresarial].[dbo].[PV_PAR_ClaveRecetaElectronica] with (nolock)  where cre_descripcion ='" + EscaparValorSql(descrip) + "' and [cre_estado] ='Activo'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }


        /// <summary>
        /// Adds one to the named sequence and returns a single row with result = 1. The row is
        /// returned even if no sequence matched, so it does not show whether the update happened or
        /// the new value.
        /// </summary>
        public DataTable GEN_ActualizoSecuenciaModulo(string modulo)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "update [dbo].[tbl_Ambiente_Secuenciales] set secuencia = secuencia +1 where nombre_secuencia='" + EscaparValorSql(modulo) + "'; select 1 as 'result'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }

        /// <summary>
        /// Returns all tbl_maestrofact rows with this serie_factura.
        /// </summary>
        public DataTable GEN_ObtenerMaestroFact(string serie_factura)
        {
            ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
            String sqlCadena = "select * from  [EasyGestionEmpresarial].[dbo].[tbl_maestrofact] with(nolock) where serie_factura = '" + EscaparValorSql(serie_factura) + "'";
            return serviciowcf.EjecutarConsultaNombreTabla(sqlCadena, "tbl_consulta");
        }


        #endregion
        #region GEN_MENSAJES_INFORMATIVO
        /// <summary>
        /// Returns a one-row table whose result column is the next message code: max(mi_codigo)+1,
        /// or 1 when the table is empty. Returns an empty DataTable on error.
        /// </summary>
        public DataTable MI_ObtenerSecuenciaMensajeInformativo()
        {
            try
            {             
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                // The table is named without a database, so it is read from the connection's
                // current database.
                String sqlcadena = @"select isnull(max([mi_codigo]),0) + 1  as result FROM [par].[tbl_par_MensajeInformativo] with(nolock)";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_MensajeInformativo");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Returns up to 100 messages in ascending code order; code 0 is always excluded.
        /// </summary>
        public DataTable MI_ObtenerTopMensajeInformativo()
        {
            try
            {               
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlcadena = @"SELECT TOP (100) [mi_codigo], [mi_descripcion], [mi_tipo_mensaje], [mi_fecha_inicio], [mi_fecha_fin], [mi_indefinido], [mi_estado]
                                FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativo] with(nolock) where mi_codigo<>0 order by mi_codigo asc";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_MensajeInformativo");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// Returns the message with the given code, or an empty DataTable on error.
        /// </summary>
        public DataTable MI_ObtenerMensajeInformativobyCodigo(string cod)
        {
            try
            {
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlcadena = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativo] with(nolock) where [mi_codigo]='" + EscaparValorSql(cod) + "'";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_MensajeInformativo");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// TOP(0) returns no rows but keeps the column schema, so callers get an empty table shaped
        /// like tbl_par_MensajeInformativo to fill with new rows.
        /// </summary>
        public DataTable MI_ObtenerEstructuraMensajeInformativo()
        {
            try
            {               
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlcadena = "select top(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativo] with(nolock) ";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_MensajeInformativo");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// Looks for ACTIVO messages of the same type, other than codigoPar, whose dates overlap
        /// the new range. It checks messages for all offices first and, only if none are found,
        /// messages linked to the given offices. It returns the mi_codigo values that conflict, and
        /// an empty table means no overlap.
        /// </summary>
        public DataTable MI_VerificarRegistrosActivos(string fechaInicio,string fechaFin, string indefinido, string oficina, int codigoPar, string tipoMensaje)
        {
            try
            {
                // Parameters are escaped once here because each one is inserted into the SQL
                // several times below.
                fechaInicio = EscaparValorSql(fechaInicio);
                fechaFin = EscaparValorSql(fechaFin);
                tipoMensaje = EscaparValorSql(tipoMensaje);
                DataTable res = new DataTable();                
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                // codigoPar is left out so that when an existing message is edited it is not
                // compared with itself.
                String sqlcadena = @"SELECT mi_codigo FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativo] mi with(nolock) 
                            where mi_estado='ACTIVO' and mi_tipo_mensaje='"+ tipoMensaje + "' and mi_todas_oficinas='S' and mi_codigo<>"+ codigoPar.ToString();
                // New message with no end: it conflicts with any indefinite message and with any
                // message that ends on or after the new start.
                if (indefinido.Equals("S"))
                {
                    sqlcadena += " and (mi_indefinido='S' or '" + fechaInicio + "'<= mi_fecha_fin)";
                }
                else
                {
                    // Bounded range: there is a conflict if the new start falls inside an existing
                    // message, if the new end does, or if an existing message starts inside the
                    // new range. Example: new 10–20 against existing 5–12 matches the first test,
                    // and against 12–15 the third.
                    sqlcadena += " and (('" + fechaInicio + "' >= mi_fecha_inicio and (mi_indefinido='S' or '" + fechaInicio + "' <= mi_fecha_fin))" +
                        " or ('" + fechaFin + "' >= mi_fecha_inicio and(mi_indefinido = 'S' or '" + fechaFin + "' <= mi_fecha_fin))" +
                        " or (mi_fecha_inicio >= '" + fechaInicio + "' and mi_fecha_inicio <= '" + fechaFin + "'))";

                }
                res = serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_RegistroDeposito");

                // The office-specific search runs only when the first query returned a table with
                // zero rows. If the first query already found a conflict, or returned null, res is
                // returned as is.
                if (res != null && res.Rows.Count ==0)
                {
                    sqlcadena = @"SELECT distinct mi_codigo FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativo] mi with(nolock) inner join
                        [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativoOficina] mio with(nolock) on mi.mi_codigo=mio_codigo
                        where mi_estado='ACTIVO' and mi_todas_oficinas='N' and mio_estado='ACTIVO' 
                        and mi_tipo_mensaje='"+tipoMensaje+"' and mi_codigo<>"+codigoPar.ToString();
                    // The value "S" means all offices, so no office filter is added. Otherwise
                    // oficina is a comma-separated list turned into quoted IN items.
                    if (!oficina.Equals("S"))
                    {
                        sqlcadena += " and mio_oficina in ("+EscaparListaSql(oficina)+")";
                    }
                    // Same overlap rules as the first query, now applied to messages limited to
                    // specific offices.
                    if (indefinido.Equals("S"))
                    {
                        sqlcadena += " and (mi_indefinido='S' or '" + fechaInicio + "'<= mi_fecha_fin)";
                    }
                    else
                    {
                        sqlcadena += " and (('" + fechaInicio + "' >= mi_fecha_inicio and (mi_indefinido='S' or '" + fechaInicio + "' <= mi_fecha_fin))" +
                            " or ('" + fechaFin + "' >= mi_fecha_inicio and(mi_indefinido = 'S' or '" + fechaFin + "' <= mi_fecha_fin))" +
                            " or (mi_fecha_inicio >= '" + fechaInicio + "' and mi_fecha_inicio <= '" + fechaFin + "'))";

                    }
                    res = serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_RegistroDeposito");
                }
                return res;
            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace. Unlike the other MI_ methods, this
                // one lets errors reach the caller instead of returning an empty table.
                throw;
            }
        }

        /// <summary>
        /// Returns an empty table with the schema of the message-to-office link table.
        /// </summary>
        public DataTable MI_ObtenerEstructuraMenInfOficina()
        {
            try
            {
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlcadena = "select top(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeInformativoOficina] with(nolock) ";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_MensajeInformativoOficina");
            }
            catch (Exception)
            {
                return new DataTable();
            }

        }
        /// <summary>
        /// Returns an empty table with the schema of tbl_par_MensajeClienteEspecial.
        /// </summary>
        public DataTable MI_ObtenerEstructuraMenInfCliente()
        {
            try
            {
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlcadena = "select top(0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_MensajeClienteEspecial] with(nolock) ";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_par_MensajeClienteEspecial");
            }
            catch (Exception)
            {
                return new DataTable();
            }

        }

        /// <summary>
        /// Returns code and description of the message locations in ascending code order. A blank
        /// activo (after Trim) returns every location; otherwise only those whose uc_estado equals
        /// it. A null activo throws, and the exception is caught, so an empty table is returned.
        /// </summary>
        public DataTable MI_ObtenerUbicacionesMensajes(string activo)
        {
            try
            {               
                ws_pventa.ws_pventaSoapClient serviciowcf = new ws_pventa.ws_pventaSoapClient();
                String sqlcadena = @"SELECT [uc_codigo], [uc_descripcion] FROM [EasyGestionEmpresarial].[par].[tbl_par_UbicacionMensaje] (nolock)";
                if (!activo.Trim().Equals(""))
                {
                    sqlcadena += " WHERE uc_estado='" + EscaparValorSql(activo) + "'";
                }
                sqlcadena += " order by uc_codigo asc";
                return serviciowcf.EjecutarConsultaNombreTabla(sqlcadena, "tbl_datos");
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        #endregion

        /// <summary>
        /// Doubles every single quote so the value can go between quotes in a SQL literal, e.g. a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static String EscaparValorSql(String valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Escapes each element of a list already joined by "','" without touching the separators.
        /// Example: A','B'C becomes A','B''C. The caller supplies the outer quotes.
        /// </summary>
        private static String EscaparValoresEntreComillasSql(String valores)
        {
            if (valores == null)
                return null;
            return String.Join("','", valores.Split(new[] { "','" }, StringSplitOptions.None).Select(v => EscaparValorSql(v)));
        }

        /// <summary>
        /// Splits on commas, trims spaces and then any surrounding single quotes from each item,
        /// escapes it and wraps it in quotes. Example: " 12, '34'" becomes '12','34'; an empty
        /// string gives ''.
        /// </summary>
        private static String EscaparListaSql(String lista)
        {
            if (lista == null)
                return null;
            return String.Join(",", lista.Split(',').Select(v => "'" + EscaparValorSql(v.Trim().Trim('\'')) + "'"));
        }
    }


}
