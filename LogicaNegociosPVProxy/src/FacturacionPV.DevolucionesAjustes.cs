/*
 * Runs lookups and small updates for returns, adjustment percentages, stock transfers and cash-box
 * control by building SQL text and sending it through EjecutarConsulta, EjecutarConsultaMatriz or
 * the ws_pventaSoapClient service. Text values are inserted by string interpolation after passing
 * through EscaparTexto or LiteralTexto. UbicacionLogicaNegocio decides whether a call runs in
 * process or through the web service. Most readers catch every exception and return an empty
 * DataTable, so for callers a failure looks the same as "no rows". The TOP (0) queries return
 * column layout only. The Wester_ methods point the SOAP client at a host supplied by the caller.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using Farma_Convenio;
using LogicaNegocios_PV;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using LogicaNegociosPV.Proxy.ws_pventa;

namespace LogicaNegociosPV.Proxy
{
    public partial class FacturacionPV
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in SQL text, for example
        /// ab'c becomes ab''c. A null input stays null, and C# interpolation or concatenation turns
        /// that null into an empty string, so callers passing null end up comparing against ''.
        /// </summary>
        private static String EscaparTexto(String valor)
        {
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// Returns a complete SQL literal, quotes included, unlike EscaparTexto, which returns only
        /// the inner text. A null input, or the word null in any case with surrounding spaces,
        /// gives the bare keyword null. Any other value is trimmed first.
        /// </summary>
        private static String LiteralTexto(String valor)
        {
            if (valor == null || valor.Trim().Equals("null", StringComparison.OrdinalIgnoreCase))
                return "null";
            var texto = valor.Trim();
            // Accepts values that are already quoted without quoting them twice: the outer quotes
            // are removed and doubled inner quotes are undone before re-escaping. For example,
            // 'a''b' becomes a'b and then 'a''b' again. A lone ' is shorter than two characters,
            // so it is not stripped and becomes ''''.
            if (texto.Length >= 2 && texto.StartsWith("'") && texto.EndsWith("'"))
                texto = texto.Substring(1, texto.Length - 2).Replace("''", "'");
            return "'" + EscaparTexto(texto) + "'";
        }

        /// <summary>
        /// Always goes through the web service, whatever UbicacionLogicaNegocio holds. Style 111
        /// formats both dates as yyyy/mm/dd text, and the returned table is named after the source
        /// table.
        /// </summary>
        public DataTable ObtenerTR_Articulo()
        {
            ws_pventa.ws_pventaSoapClient consulta = new ws_pventa.ws_pventaSoapClient();
            String sql = "select tra_codigo,a.descripcion, tra_codigo_articulo,tra_tipo_tarjeta, convert(varchar(15),tra_fecha_ini,111)tra_fecha_ini,convert(varchar(15),tra_fecha_fin,111)tra_fecha_fin,tra_indefinido,tra_estado " +
                        " from [par].[tbl_par_TarjetaRegaloArticulo] tra with(nolock) " +
                        " INNER JOIN [dbo].[tbl_articulos] a with(nolock) ON tra_codigo_articulo=codigo";
            return consulta.EjecutarConsultaNombreTabla(sql, "tbl_par_TarjetaRegaloArticulo");
        }
        /// <summary>
        /// The comparison is exact and case-sensitive: only "LOCAL" runs the query in process
        /// through Convenio_Farma, and any other value, including null, sends it to the web
        /// service. There is no try/catch here, so errors reach the caller.
        /// </summary>
        public DataTable EjecutarConsultaMatriz(string sql)
        {
            var lnConvenio = new Farma_Convenio.Convenio_Farma();
            if (UbicacionLogicaNegocio == "LOCAL")
                return lnConvenio.EjecutarConsultaMatriz(sql);
            else
            {
                var lNegocio = new ws_pventaSoapClient();
                return lNegocio.EjecutarConsultaMatriz(sql);
            }
        }

        /// <summary>
        /// Lists offices holding stock of one article, expressed in whole POS units plus leftover
        /// fractions. For example, existencias 25, reservados 3 and valor_POS 10 give stock =
        /// bigint(22/10) = 2 and stockFracciones = 25 - 2*10 = 5. Reserved units reduce stock but
        /// not the fraction figure. Only offices with bg.migrada = 1 and positive existencias are
        /// returned.
        /// </summary>
        public DataTable ObtenerStockBodegaTransferencias(String codigo, String sucursal, String oficina, String provincia, String ciudad)
        {
            String sql;
            sql = "SELECT DISTINCT ''as estadoC, a.codigo,a.descripcion,bp.sucursal,bp.oficina,o.Nombre, bp.idbodega,bp.existencias, o.Direccion1,"
                            + "ISNULL(CONVERT(BIGINT,(bp.existencias-bp.reservados)/a.valor_POS),0)  as stock,"
                            + "((bp.existencias)-(ISNULL(CONVERT(BIGINT,bp.existencias/a.valor_POS),0) * a.valor_POS)) as stockFracciones,"
                            + "o.provincia,z.descripcion,c.ciudad,c.descripcion as nombreciudad, bg.ip_red, a.RESTRINGIDO_INVENTARIO"
                            + " from EasygestionEmpresarial.dbo.tbl_bodegaproducto bp with(nolock)"
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_articulos a WITH(NOLOCK)"
                            + " ON bp.Compania = a.Compania AND bp.codigo = a.codigo"
                            + " INNER JOIN EasygestionEmpresarial.dbo.Oficina o WITH(NOLOCK)"
                            + " ON bp.Oficina = o.oficina"
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_zona z WITH(NOLOCK)"
                            + " ON o.provincia = z.zona"
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_ciudad c WITH(NOLOCK)"
                            + " ON z.zona = c.provincia and c.ciudad = o.canton"
                            + " INNER JOIN LNK_SRV10.bdgeneral.dbo.OFICINA_IP_SERVER bg WITH(NOLOCK)"
							+ $"ON bg.oficina = o.Oficina COLLATE Modern_Spanish_CS_AS"
                            + $" where bg.migrada = 1 and a.codigo = '{EscaparTexto(codigo)}' and bp.existencias > 0";


            // An empty string skips a filter. A null is not equal to "", so it still adds the
            // filter, and because null interpolates as empty text the query compares against ''
            // and matches no real code.
            if (sucursal != "")
                sql += $" and bp.sucursal = '{EscaparTexto(sucursal)}'";

            if (oficina != "")
                sql += $" and bp.oficina = '{EscaparTexto(oficina)}'";

            if (provincia != "")
                sql += $" and o.provincia = '{EscaparTexto(provincia)}'";

            if (ciudad != "")
                sql += $" and c.ciudad = '{EscaparTexto(ciudad)}'";

            // Sent through EjecutarConsultaMatriz, so the LOCAL or web-service choice applies
            // here.
            return EjecutarConsultaMatriz(sql);
        }

        /// <summary>
        /// Works like ObtenerStockBodegaTransferencias, but reads sop_stock with no reserved units
        /// subtracted, and adds the group flags tgf_es_hub and tgf_aplica_motorizado. For example,
        /// sop_stock 37 with valor_POS 12 gives stock 3 and stockFracciones 1. Both group tables
        /// are LEFT JOINs, so an office outside an active group is still listed, with 'NO' in both
        /// flags.
        /// </summary>
        public DataTable ObtenerStockBodegaSapTransferencias(String codigo, String sucursal, String oficina, String provincia, String ciudad)
        {
            String sql;
            sql = "SELECT DISTINCT ''as estadoC, a.codigo,a.descripcion,bps.sop_sucursal as sucursal,bps.sop_oficina as oficina,o.Nombre, bps.sop_oficina as idbodega,bps.sop_stock as existencias, o.Direccion1, "
                            + "ISNULL(CONVERT(BIGINT,bps.sop_stock/a.valor_POS),0) as stock, ((bps.sop_stock)-(ISNULL(CONVERT(BIGINT,bps.sop_stock/a.valor_POS),0) * a.valor_POS)) as stockFracciones,"
                            + "o.provincia,z.descripcion,c.ciudad,c.descripcion as nombreciudad, bg.ip_red, a.RESTRINGIDO_INVENTARIO,case when tgf.tgf_es_hub = 1 then 'SI' else 'NO' end as tgf_es_hub ,case when tgf.tgf_aplica_motorizado = 1 then 'SI' else 'NO' end as tgf_aplica_motorizado "
                            + "from [ITE_BasesLog].[sap].[tbl_StockOficinaProducto] bps with(nolock) "
                            + "INNER JOIN EasygestionEmpresarial.dbo.tbl_articulos a WITH(NOLOCK) ON bps.sop_codigo = a.codigo"
                            + " INNER JOIN EasygestionEmpresarial.dbo.Oficina o WITH(NOLOCK) ON bps.sop_oficina = o.oficina" 
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_zona z WITH(NOLOCK) ON o.provincia = z.zona"
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_ciudad c WITH(NOLOCK) ON z.zona = c.provincia and c.ciudad = o.canton"
                            + " INNER JOIN LNK_SRV10.bdgeneral.dbo.OFICINA_IP_SERVER bg WITH(NOLOCK) ON bg.oficina = o.Oficina COLLATE Modern_Spanish_CS_AS"
                            + " LEFT JOIN EasyGestionEmpresarial.[dbo].[TRANSF_GRUPO_FARMACIAS] tgf WITH(NOLOCK) ON tgf.OFICINA = bg.oficina COLLATE Modern_Spanish_CS_AS  and tgf.OFICINA =  o.Oficina COLLATE Modern_Spanish_CS_AS and tgf.ESTADO='ACTIVA'"
                            + " LEFT JOIN  EasyGestionEmpresarial.[dbo].[TRANSF_GRUPO] tg WITH(NOLOCK) ON tg.IDGRUPO = tgf.IDGRUPO and tg.ESTADO='ACTIVO'"
                            + $" where bg.migrada = 1 and a.codigo = '{EscaparTexto(codigo)}' and bps.sop_stock > 0 " ;

            // Same empty-versus-null filter rule as ObtenerStockBodegaTransferencias: only ""
            // skips the condition.
            if (sucursal != "")
                sql += $" and bps.sop_sucursal = '{EscaparTexto(sucursal)}'";

            if (oficina != "")
                sql += $" and bps.sop_oficina = '{EscaparTexto(oficina)}'";

            if (provincia != "")
                sql += $" and o.provincia = '{EscaparTexto(provincia)}'";

            if (ciudad != "")
                sql += $" and c.ciudad = '{EscaparTexto(ciudad)}'";

            // The flags are the text values 'SI' and 'NO'. 'SI' sorts above 'NO' in descending
            // order, so hub offices come first in the result.
            sql += $" order by tgf_es_hub desc ";

            return EjecutarConsultaMatriz(sql);
        }

        /// <summary>
        /// Returns the same stock rows as ObtenerStockBodegaSapTransferencias without the group
        /// joins, so the tgf_ columns are absent and row order is not fixed. Callers that read the
        /// hub flags must use the other method.
        /// </summary>
        public DataTable ObtenerStockBodegaSapTransferenciasAntesHub(String codigo, String sucursal, String oficina, String provincia, String ciudad)
        {
            String sql;
            sql = "SELECT DISTINCT ''as estadoC, a.codigo,a.descripcion,bps.sop_sucursal as sucursal,bps.sop_oficina as oficina,o.Nombre, bps.sop_oficina as idbodega,bps.sop_stock as existencias, o.Direccion1, "
                            + "ISNULL(CONVERT(BIGINT,bps.sop_stock/a.valor_POS),0) as stock, ((bps.sop_stock)-(ISNULL(CONVERT(BIGINT,bps.sop_stock/a.valor_POS),0) * a.valor_POS)) as stockFracciones,"
                            + "o.provincia,z.descripcion,c.ciudad,c.descripcion as nombreciudad, bg.ip_red, a.RESTRINGIDO_INVENTARIO "
                            + "from [ITE_BasesLog].[sap].[tbl_StockOficinaProducto] bps with(nolock) "
                            + "INNER JOIN EasygestionEmpresarial.dbo.tbl_articulos a WITH(NOLOCK) ON bps.sop_codigo = a.codigo"
                            + " INNER JOIN EasygestionEmpresarial.dbo.Oficina o WITH(NOLOCK) ON bps.sop_oficina = o.oficina"
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_zona z WITH(NOLOCK) ON o.provincia = z.zona"
                            + " INNER JOIN EasygestionEmpresarial.dbo.tbl_ciudad c WITH(NOLOCK) ON z.zona = c.provincia and c.ciudad = o.canton"
                            + " INNER JOIN LNK_SRV10.bdgeneral.dbo.OFICINA_IP_SERVER bg WITH(NOLOCK) ON bg.oficina = o.Oficina COLLATE Modern_Spanish_CS_AS"
                            + $" where bg.migrada = 1 and a.codigo = '{EscaparTexto(codigo)}' and bps.sop_stock > 0" ;

            if (sucursal != "")
                sql += $" and bps.sop_sucursal = '{EscaparTexto(sucursal)}'";

            if (oficina != "")
                sql += $" and bps.sop_oficina = '{EscaparTexto(oficina)}'";

            if (provincia != "")
                sql += $" and o.provincia = '{EscaparTexto(provincia)}'";

            if (ciudad != "")
                sql += $" and c.ciudad = '{EscaparTexto(ciudad)}'";

            return EjecutarConsultaMatriz(sql);
        }

        /// <summary>
        /// All three arguments are SQL fragments placed exactly as given, with no quoting. top must
        /// hold the select list and where must hold its own WHERE keyword, or be empty. For
        /// example, top="TOP 1 *", tabla="x" and where="WHERE a=1" produce SELECT TOP 1 * FROM x
        /// WHERE a=1. tabla also names the returned table.
        /// </summary>
        public DataTable Obtener_Tabla(string top, string tabla, string where)
        {
            string sql;
            sql = $"SELECT {top} FROM {tabla} {where}";

            var consulta = new ws_pventaSoapClient();
            return consulta.LN_GENERAL_EjecutarSQL(sql, tabla);
        }
        /// <summary>
        /// Passes both tables unchanged to the LOCAL or web-service backend and returns that
        /// backend's string. Errors are not caught.
        /// </summary>
        public String Guardar_Articulos_ARCSA(DataTable dt_Cab, DataTable dt_Det)
        {
            if (UbicacionLogicaNegocio == "LOCAL")
                return new LN_PuntoVenta().Guardar_Articulos_ARCSA(dt_Cab, dt_Det);
            else
            {
                ws_pventa.ws_pventaSoapClient consulta = new ws_pventa.ws_pventaSoapClient();
                return consulta.Guardar_Articulos_ARCSA(dt_Cab, dt_Det);
            }
        }

        /// <summary>
        /// TOP (0) returns no rows but keeps every column, which gives callers an empty template to
        /// fill. On error the result has no columns at all, which callers can detect through
        /// Columns.Count.
        /// </summary>
        public DataTable ObtenerEstructuraDetalleConvenio()
        {
            try
            {
                String sql = "SELECT TOP (0) * FROM [EasyGestionEmpresarial].[pv].[tbl_CopagoDescuentoConvenio] with(nolock) ";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Schema-only read, so callers get the column layout of the return table with no rows.
        /// </summary>
        public DataTable ObtenerEsquemaDevolucionesFarmacia()
        {
            try
            {
                String sql = "SELECT TOP (0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_DevolucionFarmacia] WITH(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Returns every return-configuration row, with no filter on state.
        /// </summary>
        public DataTable ObtenerDevolucionFarmacia()
        {
            try
            {
                String sql = "SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_DevolucionFarmacia] WITH(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Both values must match exactly. A null value becomes '' and so matches only rows whose
        /// column is empty.
        /// </summary>
        public DataTable ObtenerDevolucionFarmacia(String motivo, String causa)
        {
            try
            {
                String sql = $"SELECT * FROM [EasyGestionEmpresarial].[par].[tbl_par_DevolucionFarmacia] WITH(nolock) where def_tipo_mov = '{EscaparTexto(motivo)}' and def_tipo_causa = '{EscaparTexto(causa)}'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Schema-only read of the segment table, used as a row template.
        /// </summary>
        public DataTable ObtenerEsquemaDevolucionSeg()
        {
            try
            {
                String sql = "SELECT TOP (0) * FROM [EasyGestionEmpresarial].[par].[tbl_par_DevolucionSegmentos] WITH(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Reshapes ACTIVO segments into Codigo, Descripcion and marca columns, with fixed '--'
        /// placeholders for linea and clase and 'G' in tipoRegistro. The table name has no database
        /// prefix, so it resolves in the connection's default database.
        /// </summary>
        public DataTable ObtenerDevolucionSegemento()
        {
            try
            {
                String sql = @" SELECT ps.des_nivel AS Codigo,ps.des_descripcion as Descripcion,ps.des_profundidad AS marca,'--'as linea,'--'as clase,'G'as tipoRegistro  
                                FROM par.tbl_par_DevolucionSegmentos AS ps WITH(NOLOCK) WHERE ps.des_estado='ACTIVO'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Same ACTIVO filter as ObtenerDevolucionSegemento, but returns the table's own columns
        /// unchanged.
        /// </summary>
        public DataTable ObtenerDevolucionSegementoActivos()
        {
            try
            {
                String sql = @" select * FROM par.tbl_par_DevolucionSegmentos AS ps WITH(NOLOCK) WHERE ps.des_estado='ACTIVO'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Returns every segment row, whatever its state.
        /// </summary>
        public DataTable ObtenerTodasDevSegmentos()
        {
            try
            {
                String sql = @" select * FROM par.tbl_par_DevolucionSegmentos AS ps WITH(NOLOCK)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Returns the article when it falls under an ACTIVO segment at any of the five level
        /// columns cod_nivel1 to cod_nivel5, with one UNION branch per level. UNION drops
        /// duplicates, so an article matched at several levels appears once. An empty result means
        /// the article is not covered by any active segment.
        /// </summary>
        public DataTable ObtenerparametrizacionSegemento(String codigoProdcuto)
        {
            try
            {
                // After this line the parameter holds a full literal with quotes, or the bare word
                // null, which is why the SQL below adds no quotes around it. A null code yields
                // codigo = null, which matches no row under standard null comparison.
                codigoProdcuto = LiteralTexto(codigoProdcuto);
                String sql = @"select codigo, art.descripcion from tbl_Articulos as art WITH(nolock) inner join 
                                tbl_niveles as n with(nolock) on art.cod_nivel = n.cod_nivel_segmento
                                inner join par.tbl_par_DevolucionSegmentos as s WITH(nolock) on s.des_nivel = n.cod_nivel1 
                                where s.des_estado='ACTIVO' and codigo = " + codigoProdcuto + @" union 
                                select codigo, art.descripcion from tbl_Articulos as art WITH(nolock) inner join 
                                tbl_niveles as n with(nolock) on art.cod_nivel = n.cod_nivel_segmento
                                inner join par.tbl_par_DevolucionSegmentos as s WITH(nolock) on s.des_nivel = n.cod_nivel2
                                where s.des_estado='ACTIVO' and codigo  = " + codigoProdcuto + @" union 
                                select codigo, art.descripcion from tbl_Articulos as art WITH(nolock) inner join 
                                tbl_niveles as n with(nolock) on art.cod_nivel = n.cod_nivel_segmento
                                inner join par.tbl_par_DevolucionSegmentos as s WITH(nolock) on s.des_nivel = n.cod_nivel3
                                where s.des_estado='ACTIVO' and codigo = " + codigoProdcuto + @" union
                                select codigo, art.descripcion from tbl_Articulos as art WITH(nolock) inner join 
                                tbl_niveles as n with(nolock) on art.cod_nivel = n.cod_nivel_segmento
                                inner join par.tbl_par_DevolucionSegmentos as s WITH(nolock) on s.des_nivel = n.cod_nivel4
                                where s.des_estado='ACTIVO' and codigo = " + codigoProdcuto + @" union
                                select codigo, art.descripcion from tbl_Articulos as art WITH(nolock) inner join 
                                tbl_niveles as n with(nolock) on art.cod_nivel = n.cod_nivel_segmento
                                inner join par.tbl_par_DevolucionSegmentos as s WITH(nolock) on s.des_nivel = n.cod_nivel5
                                where s.des_estado='ACTIVO' and codigo = " + codigoProdcuto;
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Finds orders for one office and invoice series that have esp_codigo 9 and whose client
        /// exists in tbl_clientes. The COLLATE clause lets the client columns be compared even
        /// though the two databases use different collations.
        /// </summary>
        public DataTable ObtenerFacturaSolicitud1800(String oficina, String serie_factura)
        {
            try
            {
                String sql = $@"SELECT ped.pfa_fecha_factura, ped.pfa_codigo_pedido, ped.pfa_serie_factura, c.pca_cliente, c.pca_razon_social FROM ServicioDomicilio.dbo.SD_Pedidos_Cab c WITH(nolock) 
            inner join [EasyGestionEmpresarial].[dbo].[SD_PedidoFactura] ped with(nolock) on c.pca_codigo=ped.pfa_codigo_pedido
            inner join [EasyGestionEmpresarial].[dbo].[tbl_clientes] cli with(nolock) on c.pca_cliente=cli.numero_idcliente collate SQL_Latin1_General_CP1_CI_AS
            WHERE c.esp_codigo=9 and c.pca_oficina='{EscaparTexto(oficina)}' and pfa_serie_factura ='{EscaparTexto(serie_factura)}'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Uses the same joins and filters as ObtenerFacturaSolicitud1800, so it updates exactly
        /// the orders that method would return at that moment. Once esp_codigo changes, the rows no
        /// longer match the 9 filter. The trailing select 1 gives a one-row result on success,
        /// while an error yields an empty table, so callers can test the row count.
        /// </summary>
        public DataTable ActualizarEstadoPedidoSolicitud_NC_1800(String oficina, String serie_factura, String estado)
        {
            try
            {
                String sql = $@"update c set c.esp_codigo='{EscaparTexto(estado)}' FROM ServicioDomicilio.dbo.SD_Pedidos_Cab c WITH(nolock) 
            inner join [EasyGestionEmpresarial].[dbo].[SD_PedidoFactura] ped with(nolock) on c.pca_codigo=ped.pfa_codigo_pedido
            inner join [EasyGestionEmpresarial].[dbo].[tbl_clientes] cli with(nolock) on c.pca_cliente=cli.numero_idcliente collate SQL_Latin1_General_CP1_CI_AS
            WHERE c.esp_codigo=9 and c.pca_oficina='{EscaparTexto(oficina)}' and pfa_serie_factura ='{EscaparTexto(serie_factura)}';select 1 as result;";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Returns the highest NumeroDocumento for the service in a column named result, or 0 when
        /// the service has no movements.
        /// </summary>
        public DataTable ObtenerMAX_ID_Cmovimientos(String codigoservicio)
        {
            try
            {
                String sql = $"select isnull(max(NumeroDocumento),0) as 'result' FROM [EasyPagos].[dbo].[C_MOVIMIENTOS] with(nolock) where codigoservicio ='{EscaparTexto(codigoservicio)}'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Schema-only read of the adjustment header table, used as a row template.
        /// </summary>
        public DataTable ObtenerEstructruraAdminAjustes()
        {
            try
            {
                String sql = $"SELECT TOP (0) * FROM EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustes with(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Schema-only read of the per-location adjustment detail table.
        /// </summary>
        public DataTable ObtenerEstructruraDetallAjustes()
        {
            try
            {
                String sql = $"SELECT TOP (0) * FROM EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustesLocalidad with(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Computes the next adjustment code as max + 1, or 1 when the table is empty. For example,
        /// a maximum of 41 gives 42. No row is reserved, so the value is only read here.
        /// </summary>
        public DataTable ObtenerIDAjustes()
        {
            try
            {
                String sql = $"select isnull((max(apa_codigo)+1),1) as codigo from EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustes with(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Only rows whose apa_estado is ACTIVO, with no date check.
        /// </summary>
        public DataTable BuscarAjustesActivos()
        {
            try
            {
                String sql = $"select * from EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustes with(nolock) where  apa_estado = 'ACTIVO'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        public DataTable ObtenerAjustePorcentaje(String codigo)
        {
            try
            {
                // Exact match on apa_codigo against a quoted value.
                String sql = $"select * from EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustes with(nolock) where  apa_codigo = '{EscaparTexto(codigo)}'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        public DataTable ObtenerAjustePorcentajeDetalle(String codigo)
        {
            try
            {
                // Returns all location rows for one adjustment code, in any state.
                String sql = $"select * from EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustesLocalidad with(nolock) where  apa_codigo = '{EscaparTexto(codigo)}'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// The three conditions are mutually exclusive, so at most one WHERE is appended. When
        /// causa is "" and fechas is false, every row is returned, whatever its state. The date
        /// branches keep only finite adjustments whose whole period lies inside the range. A null
        /// causa counts as non-empty here and then interpolates as ''.
        /// </summary>
        public DataTable BuscarAjustesActivosFiltros(String causa, Boolean fechas, String fechaInici, String fechaFin)
        {
            try
            {
                String sql = $"select * from EasyGestionEmpresarial.par.tbl_par_AdministrarPorcentajeAjustes with(nolock)";

                if (causa != "" && fechas == false)
                    sql += $" where  apa_tipo_causa = '{EscaparTexto(causa)}'";
                if (fechas == true && causa == "")
                    sql += $" where apa_fecha_ini >= '{EscaparTexto(fechaInici)}' and apa_fecha_fin <= '{EscaparTexto(fechaFin)}' and apa_es_indefinido != 'S'";
                if (causa != "" && fechas == true)
                    sql += $" where apa_fecha_ini >= '{EscaparTexto(fechaInici)}' and apa_fecha_fin <= '{EscaparTexto(fechaFin)}' and apa_es_indefinido != 'S' and apa_tipo_causa = '{EscaparTexto(causa)}'";

                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// codigo is a comma-separated list, and each piece goes through LiteralTexto. For example,
        /// "3, 7" becomes in('3','7'), and a null or empty codigo becomes in(''). The nested inner
        /// joins bind to the localidad table before the LEFT JOIN, so an adjustment without a
        /// matching location, sucursal and oficina still appears once with null Sucursal and
        /// Oficina. An adjustment with several locations appears once per location.
        /// </summary>
        public DataTable ObtenerAjustesParametrizados(String codigo)
        {
            try
            {
                String sql = $@"select a.apa_codigo as Codigo,a.apa_descripcion as Descripcion,s.nombre as Sucursal,o.nombre as Oficina, 
                                a.apa_tipo_causa as Causa,a.apa_valor_porcentaje as Porcentaje, a.apa_es_indefinido as Indefinido, 
                                a.apa_fecha_ini as Fecha_Inicio,a.apa_fecha_fin as Fecha_Fin,a.apa_estado as Estado  
                                from EasyGestionEmpresarial.[par].[tbl_par_AdministrarPorcentajeAjustes] a with(nolock)
                                left join EasyGestionEmpresarial.[par].[tbl_par_AdministrarPorcentajeAjustesLocalidad] al with(nolock)
                                inner join EasyGestionEmpresarial.dbo.sucursal s with(nolock) on s.sucursal = al.apal_codigo_sucursal
                                inner join EasyGestionEmpresarial.dbo.oficina o (nolock) on o.oficina = al.apal_codigo_oficina
                                on a.apa_codigo = al.apa_codigo
                                where a.apa_codigo in({String.Join(",", (codigo ?? "").Split(',').Select(LiteralTexto))})";

                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }


        /// <summary>
        /// Adds the absolute value of each VALDSC for movements of the given type and cause dated
        /// in the server's current calendar month and year. For example, -5 and 3 sum to 8. When
        /// nothing matches, ISNULL turns the result into 0.
        /// </summary>
        public DataTable SumaAjustesMesActual(String tipo_mov, String tipo_causa)
        {
            try
            {
                String sql = $@"select ISNULL(sum(CASE when descu.VALDSC < 0 THEN descu.VALDSC*-1 ELSE descu.VALDSC end),0) as SumAjuste 
                                from [EasyGestionEmpresarial].[dbo].[tbl_maestromovinvent] cab with(nolock) inner join
                                [EasyGestionEmpresarial].[dbo].PV_CAB_DEVFARMACIAS det with(nolock) on cab.[Sucursal] = det.[Sucursal] and
                                cab.[Oficina] = det.[Oficina] and cab.numero_doc_inv=det.NUMERO_FACTURA 
                                inner join [EasyGestionEmpresarial].[dbo].[PLAN_DESCUENTODET] descu with(nolock) 
                                on det.iddevoluciones=descu.id_plan and det.OFICINA=descu.OFICINA and det.SUCURSAL=descu.SUCURSAL
                                where cab.tipo_mov='{EscaparTexto(tipo_mov)}' and cab.tipo_causa='{EscaparTexto(tipo_causa)}' AND month(cab.fecha_mov)=month(getdate()) and year(cab.fecha_mov)=year(getdate())";

                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// Combines adjustments that apply everywhere (apa_toda_localidad 'S') with those tied to
        /// this office ('O'), or to this sucursal with an empty oficina ('S'). An adjustment is
        /// current when it has started and has either not ended or is marked indefinite. The final
        /// ORDER BY sorts the whole UNION ALL, newest registration first, so the first row is the
        /// most recently registered matching rule. The global branch does not check apal_estado.
        /// </summary>
        public DataTable BuscaParametrizacionOficina(String tipo_mov, String tipo_causa, String oficina, String sucursal)
        {
            try
            {
                String sql = $@"select * from par.tbl_par_AdministrarPorcentajeAjustes a with(nolock)
                        left join par.tbl_par_AdministrarPorcentajeAjustesLocalidad al with(nolock)
                        ON a.apa_codigo = al.apa_codigo 
                        where  apa_toda_localidad='S' and apa_tipo_mov='{EscaparTexto(tipo_mov)}' and apa_tipo_causa='{EscaparTexto(tipo_causa)}' and ( apa_fecha_ini <= GETDATE() and (apa_fecha_fin >=GETDATE()  OR  apa_es_indefinido='S'))
                        and apa_estado='ACTIVO'
                         UNION ALL 
                        select * from par.tbl_par_AdministrarPorcentajeAjustes a with(nolock)
                        left join par.tbl_par_AdministrarPorcentajeAjustesLocalidad al with(nolock)
                        ON a.apa_codigo = al.apa_codigo
                        where apa_toda_localidad='N'  and apa_tipo_mov= '{EscaparTexto(tipo_mov)}' and apa_tipo_causa= '{EscaparTexto(tipo_causa)}' and ((apa_tipo_localidad='O' and apal_codigo_sucursal='{EscaparTexto(sucursal)}' and apal_codigo_oficina='{EscaparTexto(oficina)}') or (apa_tipo_localidad = 'S' and apal_codigo_sucursal = '{EscaparTexto(sucursal)}' and apal_codigo_oficina = '') ) and ( apa_fecha_ini <= GETDATE() and (apa_fecha_fin >=GETDATE()  OR  apa_es_indefinido='S'))
                        and apal_estado='ACTIVO' and apa_estado='ACTIVO' order by apa_fecha_registro desc";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }

        /// <summary>
        /// The query adds no date filter, so any period selection depends on what
        /// vta_VentaSinIvaAjustes itself returns.
        /// </summary>
        public DataTable VentasSinIvaMesAnterior()
        {
            try {
                String sql = $"select * from [EasyGestionEmpresarial].pv.vta_VentaSinIvaAjustes with(nolock)";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }
        }
		
		/// <summary>
		/// Returns the highest wut_id, or 0 when the table is empty. Unlike its neighbours this
		/// method has no try/catch, so errors reach the caller.
		/// </summary>
		public DataTable ObtenerSecuenciasWesternUnion()
        {
            String sql = $"select  isnull(max([wut_id]),0) as 'result' from [EasyGestionEmpresarial].[pv].[tbl_WesternUnionTransaccion] with(nolock)";
            return EjecutarConsulta(sql);
        }

        /// <summary>
        /// The default of -1, or any value of 0 or less, returns every type. A positive code is
        /// appended as a number, without quotes.
        /// </summary>
        public DataTable Obtener_PAR_TipoConvenio(int codigo = -1)
        {
            String sql = "select * from PV_PAR_TipoConvenio with(nolock) ";

            if (codigo > 0)
                sql += " where tcon_id = " + codigo;

            return EjecutarConsulta(sql);

        }

        /// <summary>
        /// Only credentials in state 'A' for the given office. There is no try/catch, so errors
        /// propagate.
        /// </summary>
        public DataTable Obtener_PAR_CredencialesWester(string oficina)
        {
            String sql = "SELECT * FROM EasyGestionEmpresarial.par.tbl_par_CredencialesWesterUnion where cwu_oficina ='" + EscaparTexto(oficina) + "' and cwu_estado ='A'";
            return EjecutarConsulta(sql);

        }
        /// <summary>
        /// Finds invoice headers whose NombreTransporte column equals the given credit-note value.
        /// </summary>
        public DataTable Obtener_Factura_by_NC(string nota_credito)
        {
            try {
                String sql = $"SELECT * FROM [EasyGestionEmpresarial].[dbo].[tbl_maestrofact] with(nolock) where NombreTransporte ='{EscaparTexto(nota_credito)}'";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Limits rows to today by comparing the style-111 date text of csc_fecha with that of
        /// getdate(), so the time of day is ignored. LIKE with % on both sides matches any user
        /// containing the text, and an empty value matches all of today's rows. Only quotes are
        /// escaped, so % or _ inside the value still act as wildcards. Newest rows come first.
        /// </summary>
        public DataTable VerificarEstadoIniciadoControlSubproceso(string buscar)
        {
            try
            {
                String sql = $"select * from EasyGestionEmpresarial.[pv].[tbl_ControlSubprocesoCaja] with(nolock) where  CONVERT(nvarchar, [csc_fecha] ,111) = CONVERT(nvarchar, getdate() ,111) and [csc_usuario] like '%{EscaparTexto(buscar)}%' order by [csc_fecha] desc ";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        public DataTable InsertarEstadoControlSubproceso(string buscar , string estado , string OBSERVACION ,string modulo)
        {
            try
            {
                // The VALUES list is positional, so it must follow the table's column order and
                // count exactly; the fourth column is always null. OBSERVACION goes through
                // LiteralTexto, so a null becomes SQL NULL, while the other nulls become ''. The
                // trailing SELECT 1 signals success with one row.
                String sql = $"insert into EasyGestionEmpresarial.[pv].[tbl_ControlSubprocesoCaja] values ('{EscaparTexto(buscar)}','{EscaparTexto(estado)}',GETDATE(),null,{LiteralTexto(OBSERVACION)},'{EscaparTexto(modulo)}');SELECT 1 AS RESULT;";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }

        }
        /// <summary>
        /// Matches on csc_observacion containing the user text, not on csc_usuario, and updates
        /// every matching row from today. The SELECT 1 row signals success, and an error yields an
        /// empty table.
        /// </summary>
        public DataTable ModificarEstado_transacciones_by_Caja(string user, string estado)
        {
            try
            {
                String sql = $"update EasyGestionEmpresarial.[pv].[tbl_ControlSubprocesoCaja] set [csc_estado] ='{EscaparTexto(estado)}' where [csc_observacion] like '%{EscaparTexto(user)}%'  and CONVERT(nvarchar, [csc_fecha] ,111) = CONVERT(nvarchar, getdate() ,111);SELECT 1 AS RESULT;";
                return EjecutarConsulta(sql);
            }
            catch (Exception) { return new DataTable(); }
        }

        /// <summary>
        /// Replaces the client's endpoint address so the call goes to the ws_puntoventa service on
        /// the host given in ipmatriz. On success the array returned by the service is passed back.
        /// Any exception returns null, so callers must check for null before indexing.
        /// </summary>
        public string[] Wester_CargarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator,
            string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, string ipmatriz)
        {
            var dataPago = new string[9];
            try {
                var consulta = new ws_pventaSoapClient();
                consulta.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + ipmatriz + "/ws_puntoventa/ws_pventa.asmx");

                dataPago = consulta.Wester_CargarDatosPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, trnSequenceGenerator, cwu_username, cwu_usernameremote,
                    cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname);
            }
            catch {
                return null;
            }

            return dataPago;
        }

        /// <summary>
        /// Sends the request to the host given in ipmatriz, passing secuencial through unchanged.
        /// Exceptions are swallowed and the method returns "", so a failure looks the same as an
        /// empty reply.
        /// </summary>
        public string Wester_ProcesarDatosPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string codigo,
            string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, string ipmatriz, int secuencial)
        {
            var dataProcesarPago = "";
            try {
                var consulta = new ws_pventaSoapClient();
                consulta.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + ipmatriz + "/ws_puntoventa/ws_pventa.asmx");

                dataProcesarPago = consulta.Wester_ProcesarDatosPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, codigo,
                    cwu_username, cwu_usernameremote, cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname, secuencial);
            }
            catch (Exception) { }

            return dataProcesarPago;
        }

        /// <summary>
        /// Same endpoint switch and null-on-exception rule as Wester_CargarDatosPago. On success it
        /// returns the service's own array.
        /// </summary>
        public string[] Wester_ImpresionPago(string H2HUser, string H2HPassword, string H2HEnterprisesName, string H2HCode, string trnSequenceGenerator,
            string cwu_username, string cwu_usernameremote, string cwu_terminalid, string cwu_terminalidremote, string cwu_agnid, string cwu_agnidremote, string cwu_agnname, string ipmatriz)
        {
            var dataPago = new string[9];
            try
            {
                var consulta = new ws_pventaSoapClient();
                consulta.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + ipmatriz + "/ws_puntoventa/ws_pventa.asmx");

                dataPago = consulta.Wester_ImpresionPago(H2HUser, H2HPassword, H2HEnterprisesName, H2HCode, trnSequenceGenerator, cwu_username, cwu_usernameremote,
                    cwu_terminalid, cwu_terminalidremote, cwu_agnid, cwu_agnidremote, cwu_agnname);
            }
            catch
            {
                return null;
            }

            return dataPago;
        }

    }

}
