/*
 * Reads and updates point-of-sale article data: articles with their classes, lines, brands, units
 * of measure, barcodes, branch prices and stock, all through helpers inherited from ADGenerico.
 * Each query method builds SQL text, passes it to CrearComando, stores the command in
 * ComandoSelect and then calls Recuperar with a new named DataTable. ComandoSelect is therefore
 * shared state that every call overwrites. Most filters arrive as ready-made SQL fragments and are
 * appended after WHERE. Values placed inside quotes go through EscaparTexto first. The two update
 * methods open a transaction before writing and return "OK" or an exception message instead of
 * throwing.
 */
namespace LogicaDatos_PV
{
    using EasySoft.LogicaDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class LD_Articulos : ADGenerico
    {
        public LD_Articulos(string App, string BDD) : base(App, BDD)
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, for
        /// example a'b becomes a''b. Null is returned unchanged, so callers that later call methods
        /// on the result still fail on null input.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Searches stock rows of one branch and warehouse, joined to each article and its
        /// principal barcode only (es_principal='S'). tipo picks the match: "C" is a substring
        /// match on the code, "N" a substring match on the description, and "CB" an exact match on
        /// the barcode.
        /// </summary>
        public DataTable ObtenArticulos(string tipo, string dato, string sucursal, string bodega)
        {
            DataTable table = new DataTable("Articulo");
            try
            {
                dato = EscaparTexto(dato);
                sucursal = EscaparTexto(sucursal);
                bodega = EscaparTexto(bodega);
                string stSQL = "";
                // Any tipo other than C, N or CB leaves stSQL empty. A null tipo throws here, and
                // the catch rewraps that exception.
                if (tipo.Equals("C"))
                {
                    stSQL = "SELECT * " + "FROM dbo.tbl_articulos_codigosbarra AS acb INNER JOIN dbo.tbl_bodegaproducto AS bp WITH (nolock) ON " + " acb.codigo = bp.codigo AND " + " acb.es_principal='S' INNER JOIN dbo.tbl_articulos AS a ON " + " bp.codigo = a.codigo " + " WHERE bp.sucursal='" + sucursal + "' AND bp.idbodega='" + bodega + "' " + " AND bp.codigo like '%" + dato + "%'";
                }
                else if (tipo.Equals("N"))
                {
                    stSQL = "SELECT * " + "FROM dbo.tbl_articulos_codigosbarra AS acb INNER JOIN dbo.tbl_bodegaproducto AS bp WITH (nolock) ON " + " acb.codigo = bp.codigo AND " + " acb.es_principal='S' INNER JOIN dbo.tbl_articulos AS a ON " + " bp.codigo = a.codigo " + " WHERE bp.sucursal='" + sucursal + "' AND bp.idbodega='" + bodega + "' " + " AND a.descripcion like '%" + dato + "%'";
                }
                else if (tipo.Equals("CB"))
                {
                    stSQL = "SELECT * " + "FROM dbo.tbl_articulos_codigosbarra AS acb INNER JOIN dbo.tbl_bodegaproducto AS bp WITH (nolock) ON " + " acb.codigo = bp.codigo AND " + " acb.es_principal='S' INNER JOIN dbo.tbl_articulos AS a ON " + " bp.codigo = a.codigo " + " WHERE bp.sucursal='" + sucursal + "' AND bp.idbodega='" + bodega + "' " + " AND acb.codigo_barra='" + dato + "'";
                }
                this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
                base.Recuperar(table);
                return table;
            }
            catch (Exception exception)
            {
                // Rethrows with the same message and keeps the original exception as
                // InnerException, so callers still see the underlying failure.
                throw new Exception(exception.Message, exception);
            }
        }

        /// <summary>
        /// Where is SQL condition text without the WHERE keyword, and an empty string returns every
        /// article. Any failure, including a null Where, is swallowed and yields null, so callers
        /// must test for null.
        /// </summary>
        public DataTable ObtenerArticulos(string Where)
        {
            try
            {
                string stSQL = "select  a.*,c.descripcion as nombreclase," + " l.descripcion as nombrelinea,um.idunidadmedida,um.abreviatura " + " from tbl_articulos a (nolock) " + "inner join tbl_clases c (nolock) on " + " a.clase = c.clase " + "inner join tbl_lineas l (nolock) on " + " a.clase = l.clase and" + " a.linea = l.linea  " + " INNER JOIN dbo.tbl_unidadmedida AS um ON " + " a.UNIDAD_POS=um.idunidadmedida";
                if (!Where.Equals(""))
                {
                    stSQL = stSQL + " where " + Where;
                }
                DataTable table = new DataTable("tbl_articulos");
                this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
                base.Recuperar(table);
                return table;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns at most 100 articles, ordered by class name and then description, with stock
        /// split into whole POS units and a remainder.
        /// </summary>
        public DataTable ObtenerArticulosInventario(string Where)
        {
            try
            {
                DataTable table = new DataTable("tbl_articulos");
                // entero is existencias divided by valor_POS, truncated to an integer, and
                // fraccion is what remains. For example, existencias 25 and valor_POS 10 give
                // entero 2 and fraccion 5. A valor_POS of zero makes SQL Server raise a
                // divide-by-zero error, and the catch below turns that into a null result.
                string stSQL = " select top 100 c.descripcion as nombreclase,a.codigo,a.descripcion,convert(INT,(a.existencias/a.valor_POS)) entero, ";
                stSQL += " Convert(INT,( a.existencias- convert(INT,(a.existencias/a.valor_POS))*a.valor_POS ) ) fraccion,'' entero_i,";
                stSQL += " CASE ";
                // When valor_POS is 1 there is no fraction to enter, so fraccion_i starts as '0'
                // and pintar is 'S'. Otherwise fraccion_i is blank and pintar is 'N'.
                stSQL += " WHEN valor_POS=1 THEN '0' ";
                stSQL += " else '' ";
                stSQL += " END  fraccion_i,a.status,a.clase,a.linea,a.valor_pos,a.ppp,";
                stSQL += " CASE ";
                stSQL += " WHEN valor_POS=1 THEN 'S' ";
                stSQL += " else 'N' ";
                stSQL += " END  pintar ";
                stSQL += " from tbl_articulos a WITH(nolock)   ";
                stSQL += " inner join tbl_clases c WITH(nolock) on   ";
                stSQL += " a.clase = c.clase   ";
                stSQL += " inner join tbl_lineas l WITH(nolock) on   ";
                stSQL += " a.clase = l.clase   ";
                stSQL += " and a.linea = l.linea  ";
                stSQL += " INNER JOIN dbo.tbl_unidadmedida AS um WITH(nolock) ON  ";
                stSQL += " a.UNIDAD_POS=um.idunidadmedida ";
                // The condition goes before ORDER BY, so Where must not carry its own ORDER BY
                // clause.
                if (!Where.Equals(""))
                {
                    stSQL = stSQL + " where " + Where;
                }
                stSQL += " ORDER BY nombreclase,a.descripcion  ";
                this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
                base.Recuperar(table);
                return table;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// TOP is placed verbatim between SELECT and *, for example "top 10", or "" to return all
        /// rows.
        /// </summary>
        public DataTable ObtenerArticulos(string TOP, string Where)
        {
            try
            {
                string stSQL = "select " + TOP + " * from tbl_articulos with(nolock) ";
                if (!Where.Equals(""))
                {
                    stSQL = stSQL + " where " + Where;
                }
                DataTable table = new DataTable("tbl_articulos");
                this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
                base.Recuperar(table);
                return table;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists articles that have no matching row in the MedicacionFrecuente database. The LEFT
        /// JOIN leaves ID_ARTICULOS null for those articles, and ISNULL maps that null to -1.
        /// </summary>
        public DataTable ObtenerArticulosSinMF(string andcondicion)
        {
            try
            {
                string stSQL = "select  a.codigo as cod_articulos,a.descripcion as nombre_articulo,a.clase,a.linea,c.descripcion as nombreclase," + " l.descripcion as nombrelinea from tbl_articulos a (nolock) " + "inner join tbl_clases c (nolock) on " + " a.clase = c.clase " + "inner join tbl_lineas l (nolock) on " + " a.clase = l.clase and" + " a.linea = l.linea " + "LEFT JOIN MedicacionFrecuente.dbo.TBL_ARTICULOS am WITH(NOLOCK) ON a.codigo=am.CODIGO " +
                    "WHERE ISNULL(AM.ID_ARTICULOS,-1)=-1";
                // andcondicion is appended right after the existing WHERE with no separator, so it
                // must begin with its own " AND ".
                if (!andcondicion.Equals(""))
                {
                    stSQL += andcondicion;
                }
                DataTable table = new DataTable("tbl_articulos");
                this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
                base.Recuperar(table);
                return table;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the article queries above, this method and the lookups that follow have no
        /// try/catch, so database errors and a null Where propagate to the caller.
        /// </summary>
        public DataTable ObtenerClases(string Where)
        {
            string stSQL = "select * from tbl_clases with (nolock)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("tbl_clases");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        public DataTable ObtenerLineas(string Where)
        {
            string stSQL = "select * from tbl_lineas with (nolock)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("tbl_lineas");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// Reads tbl_marcas, which is a different table from the tbl_marca read by ObtenerMarcas.
        /// </summary>
        public DataTable ObtenerSegmentos(string Where)
        {
            string stSQL = "select * from tbl_marcas with (nolock)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("tbl_marcas");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// GROUP BY returns each distinct status once, in a single column.
        /// </summary>
        public DataTable ObtenerEstadosArticulos()
        {
            DataTable table = new DataTable("tbl_articulos");
            string stSQL = "SELECT status FROM dbo.tbl_articulos WITH(nolock) GROUP BY status";
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// Runs inside a transaction: saves the first two tables of dsPlanificacion, each only when
        /// it has rows, and then sets RESTRINGIDO_INVENTARIO on the articles selected by where.
        /// Commit is reached only when all steps succeed. Any exception, including a dataset with
        /// fewer than two tables or a null restringido, rolls back and returns the exception
        /// message.
        /// </summary>
        public string ModificarArticulos(string where, string restringido, DataSet dsPlanificacion)
        {
            IDbTransaction transaction = base.CrearTransaccion();
            try
            {
                // Copy detaches the tables from the caller's dataset, so Grabar works on its own
                // instances.
                DataTable table = dsPlanificacion.Tables[0].Copy();
                DataTable table2 = dsPlanificacion.Tables[1].Copy();
                if (table.Rows.Count > 0)
                {
                    base.Grabar(table);
                }
                if (table2.Rows.Count > 0)
                {
                    base.Grabar(table2);
                }
                string stSQL = "UPDATE dbo.tbl_articulos SET RESTRINGIDO_INVENTARIO='" + EscaparTexto(restringido.Trim()) + "'";
                stSQL += "where " + where;
                this.ComandoUpdate = base.CrearComando(stSQL, CommandType.Text);
                base.EjecutarNoQuery(this.ComandoUpdate);
                transaction.Commit();
                return "OK";
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                return exception.Message;
            }
        }

        /// <summary>
        /// Sets RESTRINGIDO_INVENTARIO on every article whose codigo appears in dtArt, using one
        /// UPDATE with an IN list inside a transaction.
        /// </summary>
        public string ModificarRestringidoInventario(DataTable dtArt, string restringido)
        {
            IDbTransaction transaction = base.CrearTransaccion();
            try
            {
                string stInClause = "";

                foreach (DataRow r in dtArt.Rows)
                {
                    // Each code is trimmed, escaped and quoted, followed by a comma. For example,
                    // codes 001 and 002 build '001','002', before the trailing comma is removed.
                    stInClause += "'" + EscaparTexto(r["codigo"].ToString().Trim()) + "',";
                }
                // An empty dtArt leaves stInClause empty, so Substring with length -1 throws. The
                // catch then rolls back and returns that message.
                stInClause = stInClause.Substring(0, stInClause.Length - 1);
                string stSQL = "UPDATE dbo.tbl_articulos SET RESTRINGIDO_INVENTARIO='" + EscaparTexto(restringido.Trim()) + "'";
                stSQL += "where codigo in ("+stInClause+")";
                this.ComandoUpdate = base.CrearComando(stSQL, CommandType.Text);
                base.EjecutarNoQuery(this.ComandoUpdate);
                transaction.Commit();
                return "OK";
            }
            catch (Exception exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                return exception.Message;
            }
        }

        /// <summary>
        /// Branch price rows; an empty Where returns all of them.
        /// </summary>
        public DataTable ListaPreciosArticulos(string Where)
        {
            string stSQL = "select * from dbo.TBL_PRECIOS_SUCURSALES with (nolock)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("TBL_PRECIOS_SUCURSALES");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        public DataTable ObtenerUnidadaMedida(string Where)
        {
            string stSQL = "select * from dbo.tbl_unidadmedida with (nolock)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("tbl_unidadmedida");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// Same as ObtenerArticulos(TOP, Where) with no row limit, but here errors propagate
        /// instead of becoming null.
        /// </summary>
        public DataTable ObtenerTodosArticulos(string Where)
        {
            string stSQL = "SELECT * FROM dbo.tbl_articulos with (nolock)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("tbl_articulos");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        public DataTable ObtenerMarcas(string Where)
        {
            string stSQL = "SELECT * FROM dbo.tbl_marca WITH (NOLOCK)";
            if (!Where.Equals(""))
            {
                stSQL = stSQL + " where " + Where;
            }
            DataTable table = new DataTable("tbl_marca");
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// Runs the given SQL text unchanged and names the result table nombre_tabla.
        /// </summary>
        public DataTable EjecutarConsulta(string sql,string nombre_tabla)
        {
            DataTable table = new DataTable(nombre_tabla);
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// TOP 0 returns no rows but keeps the columns, so the result is an empty table shaped like
        /// tbl_articulos. SchemaCodigosBarra does the same for the barcode table.
        /// </summary>
        public DataTable SchemaArticulos()
        {
            DataTable table = new DataTable("tbl_articulos");
            string stSQL = "select top 0 * from tbl_articulos (nolock)";
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }


        public DataTable SchemaCodigosBarra()
        {
            DataTable table = new DataTable("tbl_articulos_codigosbarra");
            string stSQL = "select top 0 * from tbl_articulos_codigosbarra (nolock)";
            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }

        /// <summary>
        /// Returns up to 50 articles with their branch price, barcode, unit, class and available
        /// stock, filtered by prefix on code, name and es_psicotropico and by exact barcode.
        /// Parameters must not be null: the escaped values are compared with Equals and Trim
        /// directly.
        /// </summary>
        public DataTable ObtenerArticulo(string cod_articulo, string cod_barra, string Nombre, string oficina, string esPsicotropico, string Sucursal, bool descontinuado)
        {
            cod_articulo = EscaparTexto(cod_articulo);
            cod_barra = EscaparTexto(cod_barra);
            Nombre = EscaparTexto(Nombre);
            oficina = EscaparTexto(oficina);
            esPsicotropico = EscaparTexto(esPsicotropico);
            Sucursal = EscaparTexto(Sucursal);

            DataTable table = new DataTable("dtDatos");
            // Without a barcode, only the principal barcode is joined, giving one row per article.
            // With a barcode, every barcode is joined so the exact match can hit a non-principal
            // one.
            string stFiltro = " AND cb.es_principal='S' ";
            if (!cod_barra.Equals(""))
                stFiltro = "";

            // existenciak is the CANTIDAD_TOTAL of the article's ACTIVO movement with the highest
            // NumeroSecuencialMovimiento in warehouse oficina, minus reserved units, or 0 when
            // missing. entero and fraccion split that by valor_POS. For example, total 27,
            // reserved 3 and valor_POS 10 give existenciak 24, entero 2 and fraccion 4.
            string stSQL = "SELECT top 50 a.*,ps.DSC_APLICADO ,ps.PRECIO_ACT pvf, " +
                      " isnull(cb.codigo_barra,'') as codigo_barra , " +
                      " isnull(cb.estado,'') as estado, " +
                      " isnull(cb.es_principal,'') as es_principal, " +
                      " isnull(cb.es_caja,'') as es_caja,um.*, " +
                      " cl.descripcion as nombreClase, " +
                      " ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0) AS existenciak, " +
                      " CONVERT(INT,ISNULL(CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0)/a.valor_POS),0))AS entero," +
                      "CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0)-ISNULL(CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0)/a.valor_POS)*a.valor_POS,0))AS fraccion " +
                      " ,isnull(pvr.reservado,0) reservadoReal ,isnull(ac.arc_precursor,'N') es_precursor FROM varticulos_sinprecio a (nolock) " +
                      "LEFT outer join TBL_PRECIOS_SUCURSALES ps (nolock) " +
                      "on  a.codigo=ps.COD_ARTICULO AND ps.SUCURSAL='" + Sucursal + "' " +
                      "left outer join tbl_articulos_codigosbarra cb (nolock) " +
                      "on   a.codigo = cb.codigo " + stFiltro + " " +
                      "inner join tbl_unidadmedida as um (nolock) " +
                      "on  a.UNIDAD_POS = um.idunidadmedida " +
                      "inner join tbl_clases as cl (nolock) " +
                      "on  a.clase =cl.clase " +
                      "left JOIN  " +
                      "(SELECT k.codigo_producto AS codigo,k.CANTIDAD_TOTAL,k.entero,k.fraccion " +
                      "FROM dbo.tbl_movinvent as k WITH(NOLOCK) inner join  " +
                      "(SELECT codigo_producto,max(NumeroSecuencialMovimiento) as numsec " +
                      " FROM dbo.tbl_movinvent WITH(NOLOCK) " +
                      "WHERE idbodega='" + oficina + "'  AND Estado='ACTIVO' " +
                      "and codigo_producto like '@codigoprod%' " +
                      "group by codigo_producto )V on k.NumeroSecuencialMovimiento=V.numsec " +
                      "AND k.codigo_producto = V.codigo_producto) kar ON a.codigo=kar.CODIGO " +
                      "LEFT JOIN pv_articulos_reservados pvr " +
                      "ON a.codigo=pvr.codigo " +
                      "left join [dbo].[SI_Articulo_Complemento] ac WITH(NOLOCK) " +
                      " on ac.arc_codigo=a.codigo";

            string stFiltroSQL = "";
            if (!cod_articulo.Trim().Equals(""))
            {
                stFiltroSQL = " a.codigo like '" + cod_articulo + "%'";
                // Narrows the movement subquery to codes starting with cod_articulo.
                stSQL = stSQL.Replace("@codigoprod", cod_articulo);
            }

            // Each filter is added alone when it comes first, or prefixed with " and " otherwise.
            // The barcode must match exactly; the code, name and psicotropico filters are prefix
            // LIKE matches.
            if (!cod_barra.Trim().Equals("") && stFiltroSQL.Equals(""))
                stFiltroSQL = " cb.codigo_barra = '" + cod_barra + "'";
            else if (!cod_barra.Equals(""))
                stFiltroSQL += " and cb.codigo_barra = '" + cod_barra + "'";

            if (!Nombre.Trim().Equals("") && stFiltroSQL.Equals(""))
                stFiltroSQL = " a.descripcion like '" + Nombre + "%'";
            else if (!Nombre.Trim().Equals(""))
                stFiltroSQL += " and a.descripcion like '" + Nombre + "%'";

            if (!esPsicotropico.Trim().Equals("") && stFiltroSQL.Equals(""))
                stFiltroSQL = " a.es_psicotropico like '" + esPsicotropico + "%'";
            else if (!esPsicotropico.Trim().Equals(""))
                stFiltroSQL += " and a.es_psicotropico like '" + esPsicotropico + "%'";

            // When descontinuado is false, articles whose description contains @@ are excluded.
            if (!descontinuado)
            {
                if (!stFiltroSQL.Equals(""))
                    stFiltroSQL += " and a.descripcion not like('%@@%')";
                else
                    stFiltroSQL += " a.descripcion not like('%@@%')";
            }

            if (!stFiltroSQL.Equals(""))
                stSQL += " where " + stFiltroSQL;

            // If no code replaced the placeholder, it becomes empty, leaving LIKE '%', which
            // matches every product code in the subquery.
            stSQL = stSQL.Replace("@codigoprod","");

            this.ComandoSelect = base.CrearComando(stSQL, CommandType.Text);
            base.Recuperar(table);
            return table;
        }
    }
}
