/*
 * Reads invoice, product, promotion and stock data. Each method builds a SQL text or procedure
 * call, sets ComandoSelect through CrearComando and fills a DataTable with Recuperar from
 * ADGenerico. Text values are quote-doubled by EscaparTexto and comma lists normalised by
 * ListaTexto before being spliced in, while buscarStockProducto passes its values as SqlParameter
 * objects. Failures are wrapped and thrown, except in EjecutarConsulta, which has no catch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EasySoft.LogicaDatos;

namespace CALRIRO.LogicaDatos
{
    public class LD_MF : EasySoft.LogicaDatos.ADGenerico
    {

        public LD_MF(string aplicacion, string basedatos)
            : base(aplicacion, basedatos)
        {
        }

        /// <summary>
        /// Doubles each single quote so the text fits inside a '...' literal; null stays null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma list into IN (...) items: numbers stay bare, quoted items are re-escaped
        /// and other items are quoted. For example, "'5', 7, AB" gives '5',7,'AB'; null or blank
        /// input is returned as is.
        /// </summary>
        private static string ListaTexto(string lista)
        {
            if (lista == null || lista.Trim() == "")
                return lista;
            string[] elementos = lista.Split(',');
            for (int i = 0; i < elementos.Length; i++)
            {
                string elemento = elementos[i].Trim();
                long numero;
                if (elemento.Length >= 2 && elemento.StartsWith("'") && elemento.EndsWith("'"))
                    elemento = "'" + EscaparTexto(elemento.Substring(1, elemento.Length - 2).Replace("''", "'")) + "'";
                else if (!long.TryParse(elemento, out numero))
                    elemento = "'" + EscaparTexto(elemento) + "'";
                elementos[i] = elemento;
            }
            return string.Join(",", elementos);
        }

        /// <summary>
        /// Builds a customer's product list with article data, joined promotions and the purchased
        /// and bonus quantities from the dbo.fn_* functions for numero_id. There is one row per
        /// product and promotion, and a product without a promotion gets CANTIDAD 100000,
        /// ES_ACUMULABLE 'S' and ID 0.
        /// </summary>
        public DataTable Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales)
        {
            try
            {

                DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
                String sql = " SELECT P.*,CONVERT(VARCHAR,a.FECHA_INICIO,111) AS FECHA_INICIO,CONVERT(VARCHAR,a.FECHA_FIN,111) AS FECHA_FIN,a.estado ";
                sql += "       ,ISNULL(MAX(ap.ES_ACUMULABLE),'S') ES_ACUMULABLE,ISNULL(MIN(ap.CANTIDAD),100000) CANTIDAD" +
                    ",dbo.fn_ConcatenaPromocion(P.codigo_producto,ap.cantidad) promocion ";
                sql += "        ,ap.CODIGO_PROMOCION,ap.bonificacion as cantidad_bonificacion_promo";
                // cantidad_faltante is 0 above the threshold and the difference below it; a
                // threshold of 10 with 7 bought gives 3, and equal quantities or no promotion give
                // NULL.
                sql = sql + "        ,dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') as cantidad_comprada," +
                    "case when dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') > ap.cantidad then 0 ";
                sql = sql + "        when dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') < ap.cantidad then ap.cantidad - dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') end as cantidad_faltante";
                sql = sql + "        ,dbo.fn_ObtenerCantidadBonificacionMF(p.codigo_producto,dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "'),ap.CODIGO_PROMOCION) as cantidad_bonificacion,a.solicitacodigo,a.ingresoobligatorio";
                sql += " ,ap.descripcion AS descripcionPromocion ";
                sql += " ,isnull(ap.ID_ARTICULOS_PROMOCION,0)ID_ARTICULOS_PROMOCION," +
                    "ap.apr_numero_canjes,apr_numero_meses_canje, apr_acumula_solo_cajas, apr_fecha_inicio_canje,apr_fecha_fin_canje,apr_numero_meses_pendiente_canje ,a.clase ";
                sql += "        FROM                 ";
                sql += "        (                    ";
                // MAX(tipo) keeps 'virtual' over 'base' when a product appears in both branches.
                sql += "             SELECT f.codigo_producto,f.descripcion,MAX(tipo) tipo, f.valor_POS ";
                sql += "             FROM        ";
                sql += "             (           ";
                // A null list adds the customer's NOPROCESADA CUPON lines for articles without a
                // barcode, then becomes '' so that the virtual branch still has an IN list.
                if (codigo_facturas_virtuales == null)
                {
                    codigo_facturas_virtuales = "''";
                sql += "                   SELECT f.codigo_producto,RTRIM(a.descripcion) AS  descripcion,'base' tipo , valor_POS  ";
                sql += "                   FROM vmaestrofact_auxiliar as f   ";
                sql += "                   LEFT JOIN dbo.Varticulos AS a   ";
                sql += "                   ON f.codigo_producto=a.codigo  ";
                sql = sql + "                   where  tipo_mf='CUPON' " +
                    "AND f.tipo_idcliente='" + EscaparTexto(tipo_id) + "' " +
                    "and f.NUMERO_IDCLIENTE='" + EscaparTexto(numero_id) + "'  " +
                    "AND f.estado  = 'NOPROCESADA'   " +
                    "and (a.codigo_barra is null or a.codigo_barra='')  ";
                    sql += "                   UNION ALL   ";
                    
                }
                sql += "                   SELECT A.codigo as codigo_producto ,RTRIM(a.descripcion) AS  descripcion ,'virtual' as tipo, valor_POS ";
                sql += "                   FROM  dbo.Varticulos AS a     ";
                sql = sql + "                   where A.CODIGO IN(" + ListaTexto(codigo_facturas_virtuales.Trim()) + ")   and (a.codigo_barra is null or a.codigo_barra='')  ";
                sql += "              )f ";
                sql += "              group by f.codigo_producto,f.descripcion, f.valor_POS ";
                sql += "        )P                ";
                // Only products with an ACTIVO VarticuloMF entry survive the inner join.
                sql += "        inner JOIN dbo.VarticuloMF AS a ";
                sql += "        ON p.CODIGO_producto=a.CODIGO AND a.ESTADO = 'ACTIVO' ";
                sql += "        LEFT JOIN dbo.VARTICULOS_PROMOCIONES AS ap ";
                // Promotions join on ACTIVO state alone, with no end-date condition.
                sql += "        ON a.CODIGO=ap.CODIGO AND ap.ESTADO='ACTIVO'";
                sql += "        GROUP BY P.codigo_producto,p.descripcion,a.FECHA_INICIO,a.FECHA_FIN,a.estado,tipo"+
                    ",ap.cantidad,ap.bonificacion,ap.CODIGO_PROMOCION ,a.solicitacodigo,a.ingresoobligatorio,ap.cantidad, P.valor_POS";
                sql += " ,ap.descripcion ";
                sql += " ,ap.ID_ARTICULOS_PROMOCION,ap.apr_numero_canjes,apr_numero_meses_canje,apr_acumula_solo_cajas ," +
                    "apr_fecha_inicio_canje ,apr_fecha_fin_canje,apr_numero_meses_pendiente_canje ,a.clase";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception("Error Buscar_Producto", ex);
            }

        }
        /// <summary>
        /// Returns the rows of the table-valued function dbo.PROMOCIONES_FARMACIAS for a product
        /// code and quantity; the quantity is spliced in unquoted.
        /// </summary>
        public DataTable Saca_PromocionesFarmacias(string codigo_producto, int cantidad)
        {
            try
            {
                DataTable dt = new DataTable("TBL_ARTICULOS_PROMOCIONES");
                string sql = "SELECT * FROM dbo.PROMOCIONES_FARMACIAS('" + EscaparTexto(codigo_producto) + "'," + cantidad + ")";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception("Error Saca_PromocionesFarmacias", ex);
            }

        }
        /// <summary>
        /// Runs caller-supplied SQL text exactly as given into a table named nombre_tabla; errors
        /// propagate unwrapped.
        /// </summary>
        public DataTable EjecutarConsulta(string sql, string nombre_tabla)
        {
            DataTable dtResultado = new DataTable(nombre_tabla);
            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dtResultado);
            return dtResultado;
        }
        /// <summary>
        /// Calls pa_BuscarNotaCreditoCupon in the MedicacionFrecuente database. The procedure
        /// receives the product code, the invoice series and the client in that order, which is not
        /// the order of this method's parameters.
        /// </summary>
        public DataTable buscarNotaCreditoCupon(string serie_factura, string codigo_producto, string cliente)
        {
            try
            {
                DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact");
                string sql = "EXEC[MedicacionFrecuente].[dbo].[pa_BuscarNotaCreditoCupon] '" + EscaparTexto(codigo_producto) + "', '" + EscaparTexto(serie_factura) + "', '" + EscaparTexto(cliente) + "'";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception("Error pa_BuscarNotaCreditoCupon", ex);
            }
        }
        /// <summary>
        /// The article's stock (tbl_articulos.existencias, in fractions) when it covers the quantity asked;
        /// an empty table when it does not; an error throws.
        /// </summary>
        public DataTable buscarStockProducto(string codigo, int cantidad)
        {
            try
            {
                DataTable dt = new DataTable("tbl_articulos");
                string sql = "SELECT codigo, descripcion, existencias, valor_POS FROM dbo.tbl_articulos WITH(NOLOCK) WHERE codigo = @codigo AND existencias >= @cantidad";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                // codigo and cantidad are sent as SqlParameter values rather than written into the
                // text, so EscaparTexto is not used here.
                ComandoSelect.Parameters.Add(new SqlParameter("@codigo", codigo));
                ComandoSelect.Parameters.Add(new SqlParameter("@cantidad", cantidad));
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception("Error buscarStockProducto", ex);
            }
        }
    }
}
