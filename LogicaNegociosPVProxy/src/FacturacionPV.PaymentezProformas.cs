/*
 * Builds SQL text by string concatenation for lookups on product levels, delivery orders, reserved
 * articles, telemedicine card sales, label and price-change print queues, proforma promotion
 * tables and client codes. It runs that text through EjecutarConsulta (once through
 * EjecutarConsultaMatriz) and returns the resulting DataTable. Arguments placed inside quoted
 * literals go through EscaparTextoSql first. Arguments named top, where, stock, id lists and
 * numeric levels are spliced verbatim, so callers must pass ready SQL fragments. The payment-link
 * and proforma-authorization methods instead create a new ws_pventaSoapClient on each call and
 * forward their arguments. When SD_esPedido or the FARMACIA location requires it, they point that
 * client at a host taken from sd_ipServidorF or IPFarmacia.
 */
using LogicaNegociosPV.Proxy.ws_pventa;
using RestSharp;
using System.Data;
using System;
using System.Linq;
using RestSharp.Serializers;
using System.Windows.Forms;


namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: the text
        /// d'a becomes d''a. Values spliced outside quotes, such as top or IN lists, are never
        /// passed through here.
        /// </summary>
        private static string EscaparTextoSql(string valor)
        {
            // Null stays null, and concatenating a null string adds nothing, so a null code ends
            // up as the empty literal '' in the query.
            return valor == null ? null : valor.Replace("'", "''");
        }

        #region Ws_Cuponera
        /// <summary>
        /// Returns tbl_nivel rows filtered by depth and by parent level. An empty string for either
        /// argument drops that filter, and with both empty every level is returned. Both values are
        /// spliced unquoted, so they must be numbers or comma-separated numbers.
        /// </summary>
        public DataTable ontenerNiveles(string nivelprofundida, string nivelpadre)
        {
            string sql = "Select * from tbl_nivel with (nolock)  ";
            // Depth 0 is always kept next to the requested depths: nivelprofundida "2" gives
            // "where profundidad in (0,2)", and "2,3" gives "in (0,2,3)".
            if (nivelprofundida != "")
                sql += "where profundidad in (0," + nivelprofundida + ")";
            // Keeps the levels listed in columns cod_nivel2 through cod_nivel5 of any tbl_niveles
            // row whose cod_nivel1 is the parent, plus level 1 and the parent itself. The clause
            // opens with "and (" when the depth filter was already written and with "where ("
            // otherwise, so both filters combine with AND. For parent 7 the clause ends with "or
            // cod_nivel in(1,7))".
            if (nivelpadre != "")
                sql += (nivelprofundida != "" ? "and (" : "where (") + "cod_nivel in(  select distinct cod_nivel2 from (  " +
                "Select cod_nivel2 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + " union all  " +
                "Select cod_nivel3 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + " union all  " +
                "Select cod_nivel4 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + " union all  " +
                "Select cod_nivel5 from tbl_niveles WITH(nolock) where cod_nivel1= " + nivelpadre + " ) as B) or cod_nivel in(1," + nivelpadre + "))";
            // The union all can repeat a level, but the outer select distinct and the IN test make
            // each tbl_nivel row appear once.
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Returns each distinct tbl_nivel row that is the level of at least one article in
        /// articulos.
        /// </summary>
        public DataTable datosNiveles(String articulos)
        {
            // articulos goes into the IN list unquoted, so it must already be a valid SQL list,
            // with quoted items if the codes are text. The list is joined before String.Format
            // runs, so a brace in it makes Format throw FormatException.
            string sqlP = String.Format(@"select distinct n.* from tbl_articulos as art with(nolock) inner join tbl_nivel n WITH(nolock) on art.cod_nivel=n.cod_nivel  where art.codigo in("+ articulos + ")");
            return EjecutarConsulta(sqlP);
        }

        /// <summary>
        ///  Metodo para consultar el cruce de segmentos
        /// </summary>
        /// <returns></returns>
        public DataTable obtenerCruceSegmento()
        {
            // Reads every row of the segment-crossing header table with no filter.
            string sqlP = @"select * from par.tbl_CruceSegmento_cab with(nolock)";
            return EjecutarConsulta(sqlP);
        }
        #endregion Ws_Cuponera

        #region Paymentez

        /// <summary>
        /// Metodo para realizar el metodo ProcesarPaymentez
        /// </summary>
        /// <param name="id_cliente"></param>
        /// <param name="nombre_cliente"></param>
        /// <param name="apellido_cliente"></param>
        /// <param name="email_cliente"></param>
        /// <param name="tlf_cliente"></param>
        /// <param name="pedido"></param>
        /// <param name="nombreFarmacia"></param>
        /// <param name="total"></param>
        /// <param name="oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="compania"></param>
        /// <param name="caja"></param>
        /// <param name="tipo_envio"></param>
        /// <returns></returns>
        public string ProcesarPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombre_cliente, string apellido_cliente, string pedido, string nombreFarmacia, decimal total, decimal subtotalBase_12, decimal subtotal, decimal base_12, decimal iva_porcentaje, string oficina, string sucursal, string compania, string caja, string tipo_envio, int tipo_diferido, string banco, string tarjeta)
        {
            // SD_esPedido picks the route. When it is set, the client's endpoint is replaced by
            // ws_pventa.asmx on host sd_ipServidorF. Otherwise the client keeps the endpoint from
            // its configuration. Both branches forward the same twenty arguments in the same order
            // and return the service's string reply unchanged.
            if (SD_esPedido)
            {
                ws_pventaSoapClient obj = new ws_pventaSoapClient();
                // The address is rebuilt on every call from sd_ipServidorF, so that field must
                // already hold a host name or IP, optionally with a port, before this runs.
                obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return obj.ProcesarPaymentez(id_cliente, email_cliente, tlf_cliente, nombre_cliente, apellido_cliente, pedido, nombreFarmacia, total, subtotalBase_12, subtotal, base_12, iva_porcentaje, oficina, sucursal, compania, caja, tipo_envio, tipo_diferido, banco, tarjeta);
            }
            else
            {
                // No address override: the call goes to whatever endpoint the client configuration
                // names.
                ws_pventaSoapClient obj = new ws_pventaSoapClient();
                return obj.ProcesarPaymentez(id_cliente, email_cliente, tlf_cliente, nombre_cliente, apellido_cliente, pedido, nombreFarmacia, total, subtotalBase_12, subtotal, base_12, iva_porcentaje, oficina, sucursal, compania, caja, tipo_envio, tipo_diferido, banco, tarjeta);
            }
        }

        /// <summary>
        /// Metodo para reenviar el link de pago
        /// </summary>
        /// <param name="id_cliente"></param>
        /// <param name="email_cliente"></param>
        /// <param name="tlf_cliente"></param>
        /// <param name="nombreFarmacia"></param>
        /// <param name="total"></param>
        /// <param name="oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="compania"></param>
        /// <param name="caja"></param>
        /// <param name="tipo_envio"></param>
        /// <param name="codigo_pay"></param>
        /// <param name="link_pay"></param>
        /// <returns></returns>
        public string ReenvioLinkPaymentez(string id_cliente, string email_cliente, string tlf_cliente, string nombreFarmacia, decimal total, string oficina, string sucursal, string compania, string caja, string tipo_envio, string codigo_pay, string link_pay)
        {
            // Unlike ProcesarPaymentez and RegenerarLinkPago, resending always uses the configured
            // endpoint, whatever SD_esPedido holds. It passes the existing codigo_pay and link_pay
            // along with the customer contact data and the total.
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            return obj.ReenvioLinkPaymentez(id_cliente, email_cliente, tlf_cliente, nombreFarmacia, total, oficina, sucursal, compania, caja, tipo_envio, codigo_pay, link_pay);
        }

        /// <summary>
        /// Metodo para regenerar el link de pago
        /// </summary>
        /// <param name="id_cliente"></param>
        /// <param name="email_cliente"></param>
        /// <param name="nombre_cliente"></param>
        /// <param name="apellido_cliente"></param>
        /// <param name="tlf_cliente"></param>
        /// <param name="tipo_envio"></param>
        /// <param name="codigo_pay"></param>
        /// <param name="link_pay"></param>
        /// <returns></returns>
        public string RegenerarLinkPago(string id_cliente, string email_cliente, string nombre_cliente, string apellido_cliente, string tlf_cliente, string tipo_envio, string codigo_pay, string link_pay, int tipo_diferido, string banco, string tarjeta)
        {
            // Uses the same routing as ProcesarPaymentez: with SD_esPedido set the call goes to
            // sd_ipServidorF, otherwise to the configured endpoint. The wrapper is named
            // RegenerarLinkPago but calls the service operation RegenerarLinkPaymentez. It sends
            // the current codigo_pay and link_pay with tipo_diferido, banco and tarjeta.
            if (SD_esPedido)
            {
                ws_pventaSoapClient obj = new ws_pventaSoapClient();
                obj.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/ws_puntoventa/ws_pventa.asmx");
                return obj.RegenerarLinkPaymentez(id_cliente, email_cliente, nombre_cliente, apellido_cliente, tlf_cliente, tipo_envio, codigo_pay, link_pay, tipo_diferido, banco, tarjeta);
            }
            else
            {
                ws_pventaSoapClient obj = new ws_pventaSoapClient();
                return obj.RegenerarLinkPaymentez(id_cliente, email_cliente, nombre_cliente, apellido_cliente, tlf_cliente, tipo_envio, codigo_pay, link_pay, tipo_diferido, banco, tarjeta);
            }
        }

        /// <summary>
        /// Metodo para consultar las solicitudes de diferidos tramitados en el servidor Web
        /// </summary>
        /// <returns></returns>
        public DataTable SolicitudDiferidosPaymentez()
        {
            // Always uses the configured endpoint, and the DataTable comes straight from the
            // service with no local query.
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            return obj.SolicitudDiferidosPaymentez();
        }
        #endregion Paymentez

        #region Consultas
        /// <summary>
        /// Forwards to the service operation InactivaLinkPaymentez on the configured endpoint and
        /// returns its reply unchanged.
        /// </summary>
        public string InactivarLinkPaymentez(string codigo_pay, string link_pay)
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            return obj.InactivaLinkPaymentez(codigo_pay, link_pay);
        }

        /// <summary>
        /// Has the same shape as InactivarLinkPaymentez but calls AnularLinkPaymentez. Neither
        /// method looks at SD_esPedido.
        /// </summary>
        public string AnularLinkPaymentez(string codigo_pay,string link_pay)
        {
            ws_pventaSoapClient obj = new ws_pventaSoapClient();
            return obj.AnularLinkPaymentez(codigo_pay, link_pay);
        }

        /// <summary>
        /// top (0) returns no rows but the full column set, so callers get an empty DataTable whose
        /// columns match SD_Pedidos_Cab and can add rows to it in memory. The ObtenerEstructura
        /// methods that follow use the same pattern, each for its own table.
        /// </summary>
        public DataTable ObtenerEstructuraSD_Pedidos_Cab()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.dbo.SD_Pedidos_Cab with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// The schema comes from SD_TMP_MedFrecInfoFacturas, even though the method name says
        /// ReimprimirMF.
        /// </summary>
        public DataTable ObtenerEstructuraSD_ReimprimirMF()
        {
            string sql;
            sql = "select top (0) * from [ServicioDomicilio].[dbo].[SD_TMP_MedFrecInfoFacturas] with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraSD_Pedidos_Det()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.dbo.SD_Pedidos_Det with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraSD_TMP_FPago()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.dbo.SD_TMP_FPago with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraSD_TMP_FPGenerales()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.dbo.SD_TMP_FPGenerales with(nolock)";
            return EjecutarConsulta(sql);
        }
        public DataTable ObtenerEstructuraSD_TMP_Formas_Pago()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.dbo.SD_TMP_Formas_Pago with(nolock)";
            return EjecutarConsulta(sql);
        }
        public DataTable ObtenerEstructuraSD_TMP_FPTarjetas()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.dbo.SD_TMP_FPTarjetas with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// This schema-only table comes from PV_articulos_reservados, the same table
        /// obtenerArticuloReservado reads rows from.
        /// </summary>
        public DataTable ObtenerEstructuraReservadosPaymentez()
        {
            string sql;
            sql = "select top (0) * from easygestionempresarial.dbo.PV_articulos_reservados with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtener los estructuras de Promociones y descuentos
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerEstructuraPedidoFacturaPromociones()
        {
            // The next six methods give empty schemas for the order promotion tables under the
            // promo schema, following the top (0) pattern.
            string sql;
            sql = "select top (0) * from ServicioDomicilio.promo.tbl_PedidoFacturaPromociones with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraPedidoFacturaPromocionArticulos()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.promo.tbl_PedidoFacturaPromocionArticulos  with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraPedidoFacturaDescuentoPromocion()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.promo.tbl_PedidoFacturaDescuentoPromocion  with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraPedidoPromocionMovimientoBoleto()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.promo.tbl_PedidoPromocionMovimientoBoleto  with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraPedidoProcesarFacturaPromocion()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.promo.tbl_PedidoProcesarFacturaPromocion with(nolock)";
            return EjecutarConsulta(sql);
        }

        public DataTable ObtenerEstructuraPedidoDetallePromocion()
        {
            string sql;
            sql = "select top (0) * from ServicioDomicilio.promo.tbl_PedidoDetallePromocion with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// top is spliced right after select, so it must be a fragment like "top 100" or empty.
        /// where is appended after " where " as-is, so it must be a full condition written against
        /// the aliases p (order header) and e (order state). An empty where returns all orders.
        /// </summary>
        public DataTable obtenerPedidosPaymentez(string top, string where)
        {
            string sql;
            // The inner join on esp_codigo adds the state name twice, as stored in esp_nombre and
            // in upper case as nombre. Orders whose state code has no row in SD_PAR_EstadoPedido
            // are dropped.
            sql = "  select " + top + " p.*, e.esp_nombre, upper(e.esp_nombre) as nombre from  " +
                " [ServicioDomicilio].[dbo].[SD_Pedidos_Cab] as p with (nolock)" +
                "inner join[ServicioDomicilio].[dbo].[SD_PAR_EstadoPedido] as e with(nolock) on p.esp_codigo=e.esp_codigo ";
            if (!string.IsNullOrEmpty(where))
            {
                sql = sql + " where " + where;
            }
            // Results always come newest first by reception date.
            sql = sql + "order by pca_fecha_recepcion desc";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// top is glued directly before "*": "top 5 " gives "select top 5 * from ...". With top and
        /// codigo both empty the whole reserved-articles table is returned.
        /// </summary>
        public DataTable obtenerArticuloReservado(string top, string codigo)
        {
            string sql;
            sql = "select " + top + "* from [EasyGestionEmpresarial].[dbo].[PV_articulos_reservados] with(nolock)";
            if (!string.IsNullOrEmpty(codigo))
            {
                sql = sql + " where codigo='" + EscaparTextoSql(codigo) + "'";
            }
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Follows the same pattern for order lines. pca_codigo is the key that
        /// ObtenerSD_Pedidos_Cab also filters headers on, so the two calls with one code return
        /// matching header and lines.
        /// </summary>
        public DataTable obtenerDetallePedido(string top, string codigo)
        {
            string sql;
            sql = "select " + top + "* from [ServicioDomicilio].[dbo].[SD_Pedidos_Det] with(nolock)";
            if (!string.IsNullOrEmpty(codigo))
            {
                sql = sql + " where pca_codigo='" + EscaparTextoSql(codigo) + "'";
            }
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Consultar el Cab con la informacion para pagar por link
        /// </summary>
        /// <param name="top"></param>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public DataTable ObtenerSD_Pedidos_Cab(string top, string codigo)
        {
            // Returns the headers whose pca_codigo matches, or all of them (limited by top) when
            // codigo is empty. Unlike obtenerPedidosPaymentez, it does not join the state name.
            string sql;
            sql = "select " + top + " * from ServicioDomicilio.dbo.SD_Pedidos_Cab with(nolock)";
            if (!string.IsNullOrEmpty(codigo))
            {
                sql = sql + " where pca_codigo='" + EscaparTextoSql(codigo) + "'";
            }
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_reimpresion_factura
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerEstructuraReimpresionFactura()
        {
            string sql;
            // Returns the empty-schema table for tbl_Reimpresion_Factura, following the top 0
            // pattern.
            sql = "select top 0 * from EasyGestionEmpresarial.pv.tbl_Reimpresion_Factura with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Devuelve las tarjetas de telemedicina
        /// </summary>
        /// <param name="top"></param>
        /// <param name="codigo"></param>
        /// <param name="estado"></param>
        /// <returns></returns>
        public DataTable obtenerTarjetasTelemedicina(string top, string codigo, string estado)
        {
            // estado and codigo are spliced unquoted. With top "", estado "1" and codigo "3,4" the
            // query ends "where tt_estado=1 and  tt_codigo in (3,4)". Either filter may be empty.
            string sql;
            sql = "Select " + top + "* from [EasyGestionEmpresarial].[par].[tbl_TarjetasTelemedicina] with(nolock)";
            if (!string.IsNullOrEmpty(estado))
                sql = sql + "where tt_estado=" + estado;
            if (!string.IsNullOrEmpty(codigo))
            {
                // The code filter opens with "and" only when the state filter was already written,
                // and otherwise opens its own where.
                if (!string.IsNullOrEmpty(estado))
                    sql += " and ";
                else
                    sql += " where ";
                sql = sql + " tt_codigo in (" + codigo + ")";
            }
            return EjecutarConsulta(sql);
        }



        /// <summary>
        /// Obtiene el max del codigo de la tabla par.tbl_TarjetasTelemedicina
        /// </summary>
        /// <returns></returns>
        public DataTable obtenerMaxTelemedicina()
        {
            string sql;
            // isnull turns the max of an empty table into 0, so the result always has exactly one
            // row with column tt_codigo.
            sql = "select isnull(max(tt_codigo),0) tt_codigo from [EasyGestionEmpresarial].[par].[tbl_TarjetasTelemedicina] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Devuelve las ventas de las tarjetas telemedicina
        /// </summary>
        /// <param name="top"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable obtenerVentasTarjetasTelemedicina(string top, string where)
        {
            string sql;
            // where is appended as-is after "with (nolock) ", so it must carry the where keyword
            // itself, for example "where vtt_cliente='x'". obtenerPedidosPaymentez, by contrast,
            // adds the keyword for the caller.
            sql = "Select " + top + "* from [EasyGestionEmpresarial].[pv].[tbl_VentasTarjetaTelemedicina] with (nolock) ";
            if (!string.IsNullOrEmpty(where))
                sql += where;
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene el ultimo codigo de la tabla ventas tarjetas
        /// </summary>
        /// <returns></returns>
        public int obtenerMaximoVentasTarjetasTelemedicina()
        {
            string sql;
            // The aggregate column has no name, so it is read by position below.
            sql = "Select isnull(max(vtt_codigo),0) from [EasyGestionEmpresarial].[pv].[tbl_VentasTarjetaTelemedicina] with (nolock) ";
            DataTable dt = EjecutarConsulta(sql);
            // An empty sales table yields 0 through isnull, and a null or rowless result also
            // returns 0, so callers always get a number.
            if (dt != null && dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            else
                return 0;
        }

        /// <summary>
        /// Busca la telemedicina por numero de comprobante
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public DataTable obtenerTelemedicinas(string codigo, string fechad, string fechah)
        {
            string sql;
            // Starts from the reprint records and left-joins the telemedicine sale, the payment
            // movement, the client and the card tables. Documents with no matching sale therefore
            // still appear, with null sale fields. distinct collapses duplicates the joins can
            // produce.
            sql = "select distinct reim_fecha fecha_factura,reim_numero_documento num_factura, tipo_idcliente,numero_idcliente, nombre_razon nombre_cliente, valor total, 'COMPROBANTE TELEMEDICINA' tipo_documento1,'TM' tipo_documento,vtt_serie_movimiento serie_factura" +
                " from[EasyGestionEmpresarial].[pv].[tbl_Reimpresion] ri with(nolock)" +
                " left join EasyGestionEmpresarial.pv.tbl_VentasTarjetaTelemedicina vt with(nolock) on vt.vtt_numero_comprobante = ri.reim_numero_documento" +
                " left join[EasyPagos].[dbo].[C_MOVIMIENTOS] m with(nolock) on m.NumeroTransaccion=vtt_serie_movimiento" +
                " left join[EasyGestionEmpresarial].[dbo].tbl_clientes c with(nolock) on c.numero_idcliente= vt.vtt_cliente left join" +
                " [EasyGestionEmpresarial].par.tbl_TarjetasTelemedicina tt with(nolock) on tt.tt_codigo= vt.vtt_codigo_tarjeta ";
            // An empty codigo leaves out the document filter, so only the date range, if any,
            // applies.
            if (!string.IsNullOrEmpty(codigo))
                sql = sql + " where ri.reim_numero_documento='" + EscaparTextoSql(codigo) + "'";
            // The date range applies only when both ends are given. Each value keeps its first ten
            // characters with dashes and slashes removed, so a yyyy-MM-dd value becomes an
            // eight-digit yyyyMMdd string. That string is compared as text with reim_fecha
            // formatted in style 112, and both bounds are inclusive.
            if (!string.IsNullOrEmpty(fechad) && !string.IsNullOrEmpty(fechah))
            {
                if (!string.IsNullOrEmpty(codigo))
                    sql += " and ";
                else
                    sql += " where ";
                // A date value shorter than ten characters makes Substring throw
                // ArgumentOutOfRangeException before any query runs.
                sql = sql + " convert(nvarchar(8),ri.reim_fecha,112)>= convert(nvarchar(8),'" + EscaparTextoSql(fechad.Substring(0, 10).Replace("-", "").Replace("/", "")) + "',112) and convert(nvarchar(8),ri.reim_fecha,112)<= convert(nvarchar(8),'" + EscaparTextoSql(fechah.Substring(0, 10).Replace("-", "").Replace("/", "")) + "',112)";
            }
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene datos para reimprimir telemedicina
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public DataTable obtenerReimpresionTelemedicina(string codigo)
        {
            string sql;
            // The document number is split by position: the last 12 characters are a 3-character
            // caja followed by a 9-character sequence, and everything before them is the office
            // prefix. For ABC001000000123 this gives oficina ABC, caja 001 and doc
            // ABC-001-000000123.
            sql = "select reim_id_reimpresion id, reim_numero_documento comprobante,reim_modulo modulo, reim_cadena_impresion,reim_fecha fecha, " +
                "SUBSTRING(ri.reim_numero_documento, len(left(ri.reim_numero_documento, len(ri.reim_numero_documento) - 12)) + 1, 3) as caja, " +
                "left(ri.reim_numero_documento, len(ri.reim_numero_documento) - 12) as oficina,vtt_codigo_tarjeta cod_tarjeta,tt_tarjeta Tarjeta ,tt_descripcion Descripcion," +
                "vtt_sucursal sucursal, vtt_oficina oficina,o.nombre,vtt_cliente id_cliente, nombre_razon, vtt_valor valor_s,vtt_valor_total Valor_Total, vtt_cantidad Cantidad," +
                "isnull(NumeroTransaccion, (left(vt.vtt_numero_comprobante, len(vt.vtt_numero_comprobante) - 9) + '-' + RIGHT(vt.vtt_numero_comprobante, 9))) NumeroTransaccion," +
                "Valor ,left(ri.reim_numero_documento, len(ri.reim_numero_documento) - 12) + '-' + " +
                "SUBSTRING(ri.reim_numero_documento, len(left(ri.reim_numero_documento, len(ri.reim_numero_documento) - 12)) + 1, 3) + '-' + " +
                "RIGHT(ri.reim_numero_documento, 9) doc" +
                " from[EasyGestionEmpresarial].[pv].[tbl_Reimpresion] ri with(nolock)" +
                " left join EasyGestionEmpresarial.pv.tbl_VentasTarjetaTelemedicina vt with(nolock) " +
                "on vt.vtt_numero_comprobante=ri.reim_numero_documento" +
                " left join[EasygestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.oficina= vt.vtt_oficina" +
                " left join [EasyPagos].[dbo].[C_MOVIMIENTOS] m with(nolock) on m.NumeroTransaccion= vtt_serie_movimiento" +
                " left join [EasyGestionEmpresarial].[dbo].tbl_clientes c with(nolock) on c.numero_idcliente= vt.vtt_cliente" +
                " left join [EasyGestionEmpresarial].par.tbl_TarjetasTelemedicina tt with(nolock) on tt.tt_codigo= vt.vtt_codigo_tarjeta" +
                " where ri.reim_numero_documento='" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene los datos de reimpresion por numero de documento
        /// </summary>
        /// <param name="codigo">Numero de documento</param>
        /// <returns></returns>
        public DataTable ActualizarCadenaImpresionTelemedicina(string codigo)
        {
            string sql;
            // Only reads: it returns every tbl_Reimpresion column for the escaped document number.
            sql = "select * from [EasyGestionEmpresarial].[pv].[tbl_Reimpresion] with (nolock) where reim_numero_documento='" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Me devuelve los cupones en la matriz 
        /// </summary>
        /// <param name="codigoCupon"></param>
        /// <returns></returns>
        public DataTable ObtnerCuponMatriz(string codigoCupon)
        {
            DataTable dt;
            try
            {
                string sql;
                // The escaped code forms a one-item IN list. The query runs through
                // EjecutarConsultaMatriz rather than EjecutarConsulta, unlike the other lookups in
                // this class.
                sql = "select * from EasyGestionEmpresarial.promo.tbl_PromocionCuponCliente with(nolock) where pcc_codigo_cupon in ('"+EscaparTextoSql(codigoCupon)+"')";
                dt = EjecutarConsultaMatriz(sql);
                return dt;
            }
            catch (System.Exception)
            {
                // Any exception is turned into an empty DataTable, so a failed call and a coupon
                // with no rows look the same to the caller.
                return new DataTable();
            }
        }
        #endregion  Consultas

        #region Facturacion de frascos
        /// <summary>
        /// Busca articulos
        /// </summary>
        /// <param name="opcion"></param>
        /// <param name="oficina"></param>
        /// <param name="parametro"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable obtenerArticulos(int opcion, String oficina, String parametro, String stock)
        {
            String sql;
            sql = "select top(50) ar.codigo as codigo, ar.descripcion as descripcion, ps.PRECIO_ACT as precio , " +
                    "'0' as cantidad, ar.PVP as pvp, '' as barra " +
                    " from [EasyGestionEmpresarial].[dbo].[tbl_Articulos] ar with(nolock) " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_precios_sucursales] ps with(nolock) on ar.codigo = ps.COD_ARTICULO " +
                    "inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.Lista_Principal = ps.SUCURSAL " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_bodegaproducto] bp with(nolock) on bp.codigo = ar.codigo " +
                    "where status not in ('I', 'P') and bp.existencias " + stock + "  and o.Oficina = '" + EscaparTextoSql(oficina) + "' ";

            // opcion 1 matches the parameter anywhere in the code and opcion 2 anywhere in the
            // description. Any other value applies no text filter and returns the first 50
            // articles of the office.
            if (opcion == 1)
                sql = sql + "and ar.codigo like '%" + EscaparTextoSql(parametro) + "%' ";

            if (opcion == 2)
                sql = sql + "and descripcion like '%" + EscaparTextoSql(parametro) + "%' ";

            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Busca articulos frasco sticker
        /// </summary>
        /// <param name="opcion"></param>
        /// <param name="oficina"></param>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public DataTable obtenerArticulosFS(int opcion, String oficina, String parametro)
        {
            String sql;
            // Pending label rows for the office's main price list are first collected in a CTE,
            // and the final select groups them so each article appears once. barra is the
            // principal barcode, or the article code when no principal barcode exists.
            sql = "with tbl as ( " +
                    "select ie.ie_codigo_articulo as codigo, ar.descripcion as descripcion, ps.PRECIO_ACT as precio, " +
                    "ie.ie_cantidad as cantidad, ar.PVP as pvp, isnull(cb.codigo_barra,ie_codigo_articulo) as barra " +
                    "from [EasyGestionEmpresarial].[pmov].[tbl_ImpresionEtiquetas] ie with(nolock) " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_precios_sucursales] ps with(nolock) " +
                    "on ie.ie_codigo_articulo = ps.COD_ARTICULO " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_Articulos] ar with(nolock) on ar.codigo = ie.ie_codigo_articulo " +
                    "inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.Lista_Principal = ps.SUCURSAL " +
                    "left join [EasyGestionEmpresarial].[dbo].[tbl_articulos_codigosbarra] cb with(nolock) on cb.codigo = ie.ie_codigo_articulo and cb.es_principal = 'S' " +
                    "where ie.ie_estado = 'PENDIENTE' and o.Oficina ='" + EscaparTextoSql(oficina) + "' ";

            if (opcion == 1)
                sql = sql + "and ie_codigo_articulo like '%" + EscaparTextoSql(parametro) + "%' ";

            // Searches ie_descripcion, whereas obtenerArticulos and obtenerArticulosCP search
            // ar.descripcion.
            if (opcion == 2)
                sql = sql + "and ie_descripcion like '%" + EscaparTextoSql(parametro) + "%' ";

            // Two pending rows of 3 and 2 units for the same code, description, price and PVP
            // become one row with cantidad 5. max picks a single barra if the grouped rows differ.
            sql = sql + " ) select codigo, descripcion,  precio, sum(cantidad) as cantidad, pvp, max(barra) as barra from tbl group by codigo, descripcion,  precio, pvp ";
                        
            return EjecutarConsulta(sql);
        }

            
         /// <summary>
        /// Busca articulos cambio de precio
        /// </summary>
        /// <param name="opcion"></param>
        /// <param name="oficina"></param>
        /// <param name="parametro"></param>
        /// <param name="stock"></param>
        /// <returns></returns>
        public DataTable obtenerArticulosCP(int opcion, String oficina, String parametro, String stock)
        {
            String sql;
            // Lists only PENDIENTE price-difference rows whose article has art_autoservicio 'S',
            // matched to the office through dfa_id_lista. The stock fragment rule is the same as
            // in obtenerArticulos, but there is no row cap. Once actualizarEstadoCP marks an
            // article IMPRESO, it drops out of this list.
            sql = "select dp.dfa_codigo_articulo as codigo, ar.descripcion as descripcion, dp.dfa_precio_actual as precio, '0' as cantidad, ar.PVP as pvp, '' as barra " +
                    "from [EasyGestionEmpresarial].[pv].[tbl_DiferenciaPrecioArticulo] dp with(nolock) " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_Articulos] ar with(nolock) on dp.dfa_codigo_articulo = ar.codigo " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_bodegaproducto] bp with(nolock) on bp.codigo = ar.codigo " +
                    "inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.Lista_Principal = dp.dfa_id_lista where dp.dfa_estado = 'PENDIENTE' " +
                    "and ar.art_autoservicio = 'S' and bp.existencias "+stock+" and o.Oficina = '"+ EscaparTextoSql(oficina) +"' ";

            if (opcion == 1)
                sql = sql + "and dp.dfa_codigo_articulo like '%" + EscaparTextoSql(parametro) + "%' ";

            if (opcion == 2)
                sql = sql + "and ar.descripcion like '%" + EscaparTextoSql(parametro) + "%' ";

            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Actualiza la cantidad de frasco sticker
        /// </summary>
        /// <param name="cantidad"></param>
        /// <param name="codigo"></param>
        /// <param name="oficina"></param>
        /// <returns></returns>
        public String actualizarCantidadFS(int cantidad, String codigo, String oficina)
        {
            String sql;
            // codigo goes into an IN list without escaping, so it may hold several already-quoted
            // codes. Every label row of those articles for the office's price list gets the new
            // quantity, whatever its ie_estado. The inner join on tbl_articulos_codigosbarra
            // limits the update to rows whose ie_codigo_barras exists there.
            sql = "update ie " +
                    "set ie.ie_cantidad = '" + cantidad.ToString() + "' " +
                    "from [EasyGestionEmpresarial].[pmov].[tbl_ImpresionEtiquetas] ie with (nolock) " +
                    " inner join [EasyGestionEmpresarial].[dbo].[tbl_precios_sucursales] ps with(nolock) " +
                    " on ie.ie_codigo_articulo = ps.COD_ARTICULO " +
                    "inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.Lista_Principal = ps.SUCURSAL " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_articulos_codigosbarra] cb with(nolock) on cb.codigo_barra = ie.ie_codigo_barras " +
                    "where ie_codigo_articulo in (" + codigo + ") and o.Oficina = '" + EscaparTextoSql(oficina) + "' ";
            EjecutarConsulta(sql);

            // The returned text is fixed and does not depend on how many rows the update changed.
            return "Datos actualizados correctamente";
        }

        /// <summary>
        /// Actualiza el estado de frasco sticker
        /// </summary>
        /// <param name="codigo"></param>
        /// <param name="oficina"></param>
        /// <returns></returns>
        public String actualizarEstadoFS(String codigo, String oficina)
        {
            String sql;
            // Marks the matching label rows IMPRESO, and obtenerArticulosFS stops listing them
            // because it only reads PENDIENTE rows. The same barcode join as in
            // actualizarCantidadFS limits which rows change, and the returned text is fixed.
            sql = "update ie " +
                    "set ie.ie_estado = 'IMPRESO' " +
                    "from [EasyGestionEmpresarial].[pmov].[tbl_ImpresionEtiquetas] ie with(nolock) " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_precios_sucursales] ps with(nolock) " +
                    " on ie.ie_codigo_articulo = ps.COD_ARTICULO " +
                    "inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.Lista_Principal = ps.SUCURSAL " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_articulos_codigosbarra] cb with(nolock) on cb.codigo_barra = ie.ie_codigo_barras " +
                    "where ie_codigo_articulo = '" + EscaparTextoSql(codigo) + "' and o.Oficina = '" + EscaparTextoSql(oficina) + "' ";
            EjecutarConsulta(sql);

            return "Datos actualizados correctamente";
        }

        /// <summary>
        /// Actualiza el estado de cambio de precio
        /// </summary>
        /// <param name="codigo"></param>
        /// <param name="oficina"></param>
        /// <returns></returns>
        public String actualizarEstadoCP(String codigo, String oficina)
        {
            String sql;
            // Marks the article's price-difference rows IMPRESO so obtenerArticulosCP no longer
            // lists them. It reaches the office through tbl_precios_sucursales on ps.SUCURSAL,
            // while the listing matches dfa_id_lista directly.
            sql = "update cp " +
                    "set cp.dfa_estado = 'IMPRESO' " +
                    "from [EasyGestionEmpresarial].[pv].[tbl_DiferenciaPrecioArticulo] cp with(nolock) " +
                    "inner join [EasyGestionEmpresarial].[dbo].[tbl_precios_sucursales] ps with(nolock) " +
                    "on cp.dfa_codigo_articulo = ps.COD_ARTICULO " +
                    "inner join [EasyGestionEmpresarial].[dbo].[Oficina] o with(nolock) on o.Lista_Principal = ps.SUCURSAL " +
                    "where dfa_codigo_articulo = '" + EscaparTextoSql(codigo) + "' and o.Oficina = '" + EscaparTextoSql(oficina) + "' ";
            EjecutarConsulta(sql);

            return "Datos actualizados correctamente";
        }
        #endregion

        #region facturaciones proformas
        /// <summary>
        /// Obtiene estrutura de tbl_FacturaPromocionesProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraFacturaPromocionesProforma()
        {
            string sql;
            // Returns the empty-schema table for this promotion table, following the top 0
            // pattern. Each Estructura method here pairs with an Obtener method below that reads
            // one proforma's rows from the same table.
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_FacturaPromocionesProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_DescuentoPromocionProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraDescuentoPromocionProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_DescuentoPromocionProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }


        /// <summary>
        /// Obtiene estrutura de tbl_PromocionArticulosProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraPromocionArticulosProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_PromocionArticulosProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_CondicionPromocionProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraCondicionPromocionProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_CondicionPromocionProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_DetallePromocionProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraDetallePromocionProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_DetallePromocionProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_ProcesarPromocionProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraProcesarPromocionProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_ProcesarPromocionProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_PromocionBoletoProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraPromocionBoletoProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_PromocionBoletoProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene estrutura de tbl_DescuentoPromocionesProforma
        /// </summary>
        /// <returns></returns>
        public DataTable EstructuraDescuentoPromocionesProforma()
        {
            string sql;
            sql = "select top 0* from EasyGestionEmpresarial.[promo].[tbl_DescuentoPromocionesProforma] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerFacturaPromocionesProforma(string codigo)
        {
            string sql;
            // Each Obtener proforma method filters its table on that table's own proforma-number
            // column (fpp_, dpp_, pap_, cpp_, ppp_ or pbp_ prefix). An unknown number returns an
            // empty table with the full columns.
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_FacturaPromocionesProforma] with(nolock) where fpp_numero_proforma = '"+ EscaparTextoSql(codigo) +"'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerDescuentoPromocionProforma(string codigo)
        {
            string sql;
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_DescuentoPromocionProforma] with(nolock) where dpp_numero_proforma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerPromocionArticulosProforma(string codigo)
        {
            string sql;
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_PromocionArticulosProforma] with(nolock) where pap_numero_proforma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerCondicionPromocionProforma(string codigo)
        {
            string sql;
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_CondicionPromocionProforma] with(nolock) where cpp_numero_proforma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerDetallePromocionProforma(string codigo)
        {
            string sql;
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_DetallePromocionProforma] with(nolock) where dpp_numero_profroma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerProcesarPromocionProforma(string codigo)
        {
            string sql;
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_ProcesarPromocionProforma] with(nolock) where ppp_numero_proforma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerPromocionBoletoProforma(string codigo)
        {
            string sql;
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_PromocionBoletoProforma] with(nolock) where pbp_numero_proforma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Obtiene la tabla de Promociones en las proformas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerDescProforma(string codigo)
        {
            string sql;
            // Reads tbl_DescuentoPromocionesProforma, which is a different table from the one
            // ObtenerDescuentoPromocionProforma reads, though both filter on dpp_numero_proforma.
            sql = "select * from EasyGestionEmpresarial.[promo].[tbl_DescuentoPromocionesProforma] with(nolock) where dpp_numero_proforma = '" + EscaparTextoSql(codigo) + "'";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// Envía el detalle para que sea autorizado por la matriz
        /// </summary>
        /// <returns></returns>
        public string GrabarAutoriacionProforma(DataSet dsProformas, String UbicacionSistema, String IPFarmacia)
        {
            // Creates a new client on each call. Only the exact, case-sensitive string FARMACIA
            // redirects it to ws_pventa.asmx on IPFarmacia, and any other location keeps the
            // configured endpoint. A null UbicacionSistema throws NullReferenceException.
            ws_pventaSoapClient ws = new ws_pventaSoapClient();
            if (UbicacionSistema.Equals("FARMACIA"))
                ws.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + IPFarmacia + "/ws_puntoventa/ws_pventa.asmx");
            // The whole DataSet goes to WS_GrabarDataSet in a single call, and its string reply is
            // returned unchanged.
            return ws.WS_GrabarDataSet(dsProformas);
        }
        #endregion facturaciones proformas

        public DataTable obtenerValorPagoCredito(string numFactura)
        {
            // Sums the positive forma_pago 5 amounts recorded for the invoice, then subtracts the
            // forma_pago 5 amounts of every invoice whose nombreTransporte holds this invoice
            // number. With 100 on the invoice and 30 across the linked invoices, the single column
            // valor_credito is 70. With no rows on either side, isnull makes it 0, and the
            // embedded line breaks are only whitespace to SQL Server.
            string sql = "select (SELECT isnull(sum(valor),0) FROM [EasyGestionEmpresarial].[dbo].[tbl_desglosecanc] with (nolock) where forma_pago=5 and valor>0 and serie_Factura='"+EscaparTextoSql(numFactura)+"') - (select isnull(sum(desg.valor),0) from [EasyGestionEmpresarial].[dbo].[tbl_maestrofact] maestro with (nolock) inner join\r\n                [EasyGestionEmpresarial].[dbo].[tbl_desglosecanc] desg with (nolock) on maestro.Serie_Factura=desg.serie_factura\r\n                where nombreTransporte='"+EscaparTextoSql(numFactura)+"' and forma_pago=5) as valor_credito";
            return EjecutarConsulta(sql);
        }
        
        public DataTable ObtenerCodigoSap(string cedula, string tipoCliente)
        {
            try
            {
                string sql;
                // Matches the client by both id number and id type, each escaped into its own
                // literal.
                sql = @"select * from [EasygestionEmpresarial].[cli].[tbl_ClienteSAP] as cs with (nolock) where cct_numero_id_cliente = '"+EscaparTextoSql(cedula)+"' and cct_tipo_id_cliente = '"+EscaparTextoSql(tipoCliente)+"'";
                return EjecutarConsulta(sql);
            }
            catch (System.Exception)
            {
                // Any exception returns an empty DataTable, which is the same result as a client
                // with no row.
                return new DataTable();
            }  
        }

        public DataTable ObtenerCodigoSapCredito(string cedula, string tipoCliente)
        {
            try
            {
                // Convenios are joined either through the client's group id or, for tipo_idcliente
                // R, through the client's own id. The final cf.ESTADO = 'A' condition drops rows
                // without a matching active convenio, so such a client returns no rows. Errors
                // also return an empty table.
                string sql;
                // codigo_sap is '' when the client has no tbl_ClienteSAP row. For segmento, if
                // cedula is itself the convenio's ID_INSTITUCION, the EMPRESARIAL type's segment
                // is used. Otherwise, if the client's non-empty numeroid_grupo is the institution,
                // the CORPORATIVO type's segment is used. In every other case the segment of the
                // convenio's own type is used.
                sql = @"select distinct isnull(cs.cct_codigo_sap,'') as codigo_sap, case when '"+EscaparTextoSql(cedula)+@"'=cf.ID_INSTITUCION then (select tcon_segmento_credito from [EasygestionEmpresarial].[dbo].[PV_PAR_TipoConvenio] with (nolock) where tcon_descripcion='EMPRESARIAL')
                            ELSE case when ( c.numeroid_grupo=cf.ID_INSTITUCION  and c.numeroid_grupo <> '') then (select tcon_segmento_credito from [EasygestionEmpresarial].[dbo].[PV_PAR_TipoConvenio] with (nolock) where tcon_descripcion='CORPORATIVO')
                            else tc.tcon_segmento_credito end end as segmento from [EasygestionEmpresarial].[dbo].[tbl_clientes] as c with (nolock)
                            left join [EasygestionEmpresarial].[cli].[tbl_ClienteSAP] as cs with (nolock) on c.numero_idcliente=cs.cct_numero_id_cliente
                            left join [EasygestionEmpresarial].[dbo].[CONVENIO_FAC] as cf with (nolock) on c.numeroid_grupo=cf.ID_INSTITUCION or ('" + EscaparTextoSql(cedula) + @"' = cf.ID_INSTITUCION and c.tipo_idcliente = 'R')
                            left join [EasygestionEmpresarial].[dbo].[PV_PAR_TipoConvenio] as tc with (nolock) on cf.tcon_id=tc.tcon_id
                                where c.numero_idcliente='" + EscaparTextoSql(cedula) + "' and c.tipo_idcliente = '"+EscaparTextoSql(tipoCliente)+"' and cf.ESTADO = 'A'";
                return EjecutarConsulta(sql);
            }
            catch (System.Exception)
            {
                return new DataTable();
            }
        }
    }
}
