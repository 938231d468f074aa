/*
 * Runs promotion, prize and invoice queries and updates against SQL Server views, building each
 * statement as text and running it through the base-class members CrearComando, ComandoSelect,
 * Recuperar and Grabar. Each query sets ComandoSelect immediately before its Recuperar call.
 * String values pass through EscaparTexto, and comma-separated lists pass through ListaTexto,
 * before they are concatenated into SQL. Buscar_Producto and Saca_Promociones_Codigo read what a
 * client's unprocessed invoices qualify for. Modificar_Facturas creates an authorization row and
 * stamps invoices with its number, and Reverso_Autorizacion puts those invoices back to
 * NOPROCESADA. Modificar_Facturas, Reverso_Autorizacion and Guarda_Ingreso_Facturas each open a
 * transaction, commit or roll back, and always close its connection and clear Transaccion in
 * finally.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace CALRIRO.LogicaDatos
{
    /// <summary>
    /// Declares no fields of its own, so the only state shared between calls is what ADGenerico
    /// exposes, such as ComandoSelect and Transaccion.
    /// </summary>
    public class AD_MF : EasySoft.LogicaDatos.ADGenerico
    {
        public AD_MF(string aplicacion, string basedatos)
            : base(aplicacion, basedatos)
        {
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a SQL string literal, for example
        /// O'Brien becomes O''Brien. Null comes back as null, and concatenating that into a literal
        /// yields an empty literal ''.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            if (valor == null)
                return null;
            return valor.Replace("'", "''");
        }
        /// <summary>
        /// Turns a comma-separated list into text for a SQL IN clause. Numbers stay bare and
        /// everything else becomes a quoted, escaped literal. For example, " 12, abc ,'O''Brien'"
        /// becomes "12,'abc','O''Brien'", joined with no spaces. A null or blank list is returned
        /// unchanged.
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
                // An element that is already wrapped in quotes is first un-doubled and then
                // re-escaped. Without that, an input like 'O''Brien' would end up with four quotes
                // in a row.
                if (elemento.Length >= 2 && elemento.StartsWith("'") && elemento.EndsWith("'"))
                    elemento = "'" + EscaparTexto(elemento.Substring(1, elemento.Length - 2).Replace("''", "'")) + "'";
                else if (!long.TryParse(elemento, out numero))
                    elemento = "'" + EscaparTexto(elemento) + "'";
                // An empty element, as in "1,,2", fails the number test and becomes ''.
                elementos[i] = elemento;
            }
            return string.Join(",", elementos);
        }
        /// <summary>
        /// Returns the prizes linked to one promotion, joined to their descriptions. On any
        /// failure, including a null id, it returns null instead of throwing.
        /// </summary>
        public DataTable Saca_Promocion_Premios(string id_art_promocion, string opcion)
        {
            try
            {
                DataTable dt = new DataTable("TBL_PROMOCION_PREMIOS");
                string sql = " SELECT pp.*,p.DESCRIPCION FROM VPROMOCION_PREMIOS as pp,VPREMIOS as p with(nolock) ";
                sql = sql + "  where pp.CODIGO=p.CODIGO ";
                sql = sql + "  and pp.ID_ARTICULOS_PROMOCION='" + EscaparTexto(id_art_promocion.Trim()) + "' ";
                // With "unir", one literal row whose last column is 'Sin premio' is appended to
                // the result. The ORDER BY is added after this, so it sorts the combined rows.
                if (opcion == "unir")
                {
                    sql = sql + "UNION ALL ";
                    sql = sql + " SELECT '', '','','Sin premio' ";
                }
                sql = sql + "  order by pp.CODIGO,p.DESCRIPCION ";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                new Exception("Error Saca_Promocion_Premios", ex);
                return null;
            }

        }
        /// <summary>
        /// Finds at most 10 clients whose name contains descripcion. Rows are grouped by id type
        /// and number, so each client appears once with the MAX of its names. Returns null on
        /// failure.
        /// </summary>
        public DataTable Buscar_Clientes(string codigo, string descripcion)
        {
            try
            {
                DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
                string sql = "SELECT top 10 f.TIPO_ID_CIENTE,f.NUMERO_IDCLIENTE,max(f.NOMBRE_CLIENTE) as NOMBRE_CLIENTE FROM EasyGestionEmpresarial.dbo.vmaestrofact_auxiliar as f with(nolock) ";
                sql = sql + " where f.NOMBRE_CLIENTE like '%" + EscaparTexto(descripcion.Trim()) + "%' ";
                // codigo is matched as a prefix and only when it is non-blank. An empty
                // descripcion gives '%%', which leaves the name filter matching any non-null name.
                if (codigo.Trim() != "")
                    sql = sql + " and f.NUMERO_IDCLIENTE like '" + EscaparTexto(codigo.Trim()) + "%' ";

                sql = sql + " group by f.TIPO_ID_CIENTE,f.NUMERO_IDCLIENTE";
                sql = sql + " order by NOMBRE_CLIENTE,f.TIPO_ID_CIENTE,f.NUMERO_IDCLIENTE ";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                new Exception("Error Buscar_Clientes", ex);
                return null;
            }

        }
        /// <summary>
        /// Lists the products a client can claim, each with its active promotion, the quantity the
        /// client has bought and how much is still missing. Errors are rethrown wrapped, not turned
        /// into null.
        /// </summary>
        public DataTable Buscar_Producto(string tipo_id, string numero_id, string codigo_facturas_virtuales)
        {
            try
            {

                DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
                String sql = " SELECT P.*,CONVERT(VARCHAR,a.FECHA_INICIO,111) AS FECHA_INICIO,CONVERT(VARCHAR,a.FECHA_FIN,111) AS FECHA_FIN,a.estado ";
                // Products with no active promotion get ES_ACUMULABLE 'S' and CANTIDAD 100000
                // through ISNULL, because the promotion join is a LEFT JOIN.
                sql += "       ,ISNULL(MAX(ap.ES_ACUMULABLE),'S') ES_ACUMULABLE,ISNULL(MIN(ap.CANTIDAD),100000) CANTIDAD"+
                    ",dbo.fn_ConcatenaPromocion(P.codigo_producto,ap.cantidad) promocion" +
                    ",ap.CODIGO_PROMOCION,ap.bonificacion as cantidad_bonificacion_promo ";
                // The CASE has no ELSE branch. With a required quantity of 6, a bought quantity of
                // 4 gives 2 and 8 gives 0. Exactly 6, or no promotion at all, gives NULL.
                sql = sql + "        ,dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') as cantidad_comprada," +
                    "case when dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') > ap.cantidad then 0 ";
                sql = sql + "        when dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') < ap.cantidad then ap.cantidad - dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "') end as cantidad_faltante";
                sql = sql + "        ,dbo.fn_ObtenerCantidadBonificacionMF(p.codigo_producto,dbo.fn_ObtenerCantidadProductoMF(p.codigo_producto,'" + EscaparTexto(numero_id) + "'),ap.CODIGO_PROMOCION) as cantidad_bonificacion,a.solicitacodigo,a.ingresoobligatorio";
                sql += " ,ap.descripcion AS descripcionPromocion ";
                sql += " ,isnull(ap.ID_ARTICULOS_PROMOCION,0)ID_ARTICULOS_PROMOCION " +
                    ",ap.apr_numero_canjes,apr_numero_meses_canje,apr_acumula_solo_cajas ,apr_fecha_inicio_canje " +
                    ",apr_fecha_fin_canje,apr_numero_meses_pendiente_canje,a.clase ";
                sql += "        FROM                 ";
                sql += "        (                    ";
                sql += "             SELECT f.codigo_producto,f.descripcion,MAX(tipo) tipo, f.valor_POS ";
                sql += "             FROM        ";
                sql += "             (           ";
                // A null list selects the client's unprocessed 'CUPON' invoice products as 'base'
                // rows plus a virtual list of just ''. A non-null list selects only the listed
                // articles as 'virtual' rows. A non-null list must therefore hold at least one
                // code, or the IN clause would be empty.
                if (codigo_facturas_virtuales == null)
                {
                    // "''" passes through ListaTexto unchanged, giving IN(''), which matches only
                    // an article whose code is an empty string.
                    codigo_facturas_virtuales = "''";
                    sql += "                   SELECT f.codigo_producto,RTRIM(a.descripcion) AS  descripcion,'base' tipo, valor_POS   ";
                    sql += "                   FROM vmaestrofact_auxiliar as f   ";
                    sql += "                   LEFT JOIN dbo.Varticulos AS a   ";
                    sql += "                   ON f.codigo_producto=a.codigo  ";
                    // Null tipo_id or numero_id becomes an empty literal here, because
                    // EscaparTexto returns null and concatenation treats it as empty.
                    sql = sql + "                   where  tipo_mf='CUPON' " +
                        "AND f.tipo_idcliente='" + EscaparTexto(tipo_id) + "' " +
                        "and f.NUMERO_IDCLIENTE='" + EscaparTexto(numero_id) + "'  " +
                        "AND f.estado  = 'NOPROCESADA'  " +
                        "and (a.codigo_barra is null or a.codigo_barra='')  ";
                    sql += "                   UNION ALL   ";

                }
                sql += "                   SELECT A.codigo as codigo_producto,RTRIM(a.descripcion) AS  descripcion ,'virtual' as tipo, valor_POS  ";
                sql += "                   FROM  dbo.Varticulos AS a     ";
                sql = sql + "                   where A.CODIGO IN(" + ListaTexto(codigo_facturas_virtuales.Trim()) + ")   and (a.codigo_barra is null or a.codigo_barra='')   ";
                sql += "              )f ";
                // MAX(tipo) collapses a product found in both branches into one row. 'virtual'
                // sorts after 'base', so such a product is reported as 'virtual'.
                sql += "              group by f.codigo_producto,f.descripcion,f.valor_POS ";
                sql += "        )P                ";
                sql += "        inner JOIN dbo.VarticuloMF AS a ";
                sql += "        ON p.CODIGO_producto=a.CODIGO AND a.ESTADO = 'ACTIVO' ";
                sql += "        LEFT JOIN dbo.VARTICULOS_PROMOCIONES AS ap ";
                // Style 111 renders dates as yyyy/mm/dd, so the text comparison orders like dates.
                // A promotion ending today is still included.
                sql += "        ON a.CODIGO=ap.CODIGO AND ap.ESTADO='ACTIVO' AND CONVERT(VARCHAR,ap.FECHA_FIN,111)>=CONVERT(VARCHAR,GETDATE(),111) ";
                sql += "        GROUP BY P.codigo_producto,p.descripcion,a.FECHA_INICIO,a.FECHA_FIN,a.estado,tipo" +
                    ",ap.CODIGO_PROMOCION,ap.cantidad,ap.bonificacion,a.solicitacodigo,a.ingresoobligatorio, ap.cantidad, P.valor_POS";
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
        /// Runs the stored procedure Muestra_Facturas_Segun_Bodega_PV with escaped text arguments
        /// and the invoice count appended as a bare integer. Errors are rethrown carrying only the
        /// original message.
        /// </summary>
        public DataTable Factura_Cliente_Producto(string numero_idcliente, string codigo_producto, string bodega, int numero_facturas_virtuales)
        {
            try
            {
                DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
                string sql = "EXECUTE Muestra_Facturas_Segun_Bodega_PV '" + EscaparTexto(codigo_producto.Trim()) + "','" + EscaparTexto(bodega) + "','" + EscaparTexto(numero_idcliente) + "'," + numero_facturas_virtuales;
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Returns the active promotions for one article that the given quantity reaches and that
        /// Validar_Bodega accepts for the warehouse. It then drops any promotion limited to
        /// warehouses outside oficinas_facturas. Rows carry MARCADO 'N'. Returns null on failure.
        /// </summary>
        public DataTable Saca_Promociones_Codigo(string codigo, int cantidad, string bodega, string es_acumulable, string oficinas_facturas, int cantidad_facturas)
        {
            try
            {
                DataTable dt = new DataTable("TBL_ARTICULOS_PROMOCIONES");
                string sql = "SELECT *,'N' AS MARCADO,getdate() as fecha_servidor,0 as saldo,'' as cupon,dbo.fn_ConcatenaPromocion(codigo,ap.cantidad) promocion";
                sql += " FROM dbo.VARTICULOS_PROMOCIONES as ap with(nolock) ";
                // The quantity is compared as a quoted value, so a promotion qualifies when its
                // required quantity is at or below cantidad. es_acumulable is a prefix, so an
                // empty value accepts any setting.
                sql = sql + " where ESTADO='ACTIVO' " +
                    "AND ap.CODIGO='" + EscaparTexto(codigo.Trim()) + "' " +
                    "and ap.cantidad < = '" + cantidad + "' " +
                    "and ap.ES_ACUMULABLE like '" + EscaparTexto(es_acumulable.Trim()) + "%'";
                sql = sql + " and dbo.Validar_Bodega(ap.ID_ARTICULOS_PROMOCION,'" + EscaparTexto(bodega.Trim()) + "')='S' ";


                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);

                // Delete only marks a row, so Rows.Count stays the same and the index loop stays
                // aligned. For example, with 3 rows of which the second is deleted, the loop still
                // runs 3 times, and AcceptChanges then leaves 2 rows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataTable dt_bodega = new DataTable("");
                    sql = "SELECT id_articulos_promocion FROM VPROMOCION_BODEGA with(nolock)";
                    sql = sql + " where ID_ARTICULOS_PROMOCION=" + dt.Rows[i]["ID_ARTICULOS_PROMOCION"].ToString().Trim();

                    ComandoSelect = CrearComando(sql, CommandType.Text);
                    Recuperar(dt_bodega);

                    // A promotion with no VPROMOCION_BODEGA rows is kept as is. A promotion that
                    // has such rows is kept only when one of them has an ID_BODEGA in
                    // oficinas_facturas, for example "3,7" giving IN (3,7).
                    if (dt_bodega.Rows.Count > 0)
                    {
                        //PREGUNTAR SI LA BODEGA TIENE PROMOCION
                        dt_bodega = new DataTable("");
                        sql = "SELECT id_articulos_promocion FROM VPROMOCION_BODEGA with(nolock) ";
                        sql = sql + " where ID_ARTICULOS_PROMOCION=" + dt.Rows[i]["ID_ARTICULOS_PROMOCION"].ToString().Trim() + " and ID_BODEGA IN (" + ListaTexto(oficinas_facturas.Trim()) + ") ";

                        ComandoSelect = CrearComando(sql, CommandType.Text);
                        Recuperar(dt_bodega);
                        if (dt_bodega.Rows.Count == 0)
                        {
                            dt.Rows[i].Delete();
                        }
                    }
                }
                // Removes the rows marked deleted before the table is returned.
                dt.AcceptChanges();
                return dt;

            }
            catch (Exception ex)
            {
                new Exception("Error Saca_Promociones_Codigo", ex);
                return null;
            }

        }
        /// <summary>
        /// Returns what the server function Sacar_Oficina_IP gives for the address as text. A
        /// database NULL becomes an empty string through ToString, and any failure also returns an
        /// empty string.
        /// </summary>
        public string ValidarIP(string ip)
        {
            try
            {
                DataTable dt = new DataTable();
                string sql = "select dbo.Sacar_Oficina_IP('" + EscaparTexto(ip.Trim()) + "')";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                new Exception("Error ValidarIP", ex);
                return "";
            }

        }
        /// <summary>
        /// Creates the next authorization row and stamps the PROCESADA rows of dtFacturas with its
        /// number and the server time, all in one transaction. It returns the new number, or 0 when
        /// anything fails and the work is rolled back.
        /// </summary>
        public int Modificar_Facturas(DataTable dtFacturas, string oficina, int num_fact_canjeadas, int id_articulos_promocion, int id_premio)
        {
            IDbTransaction tra = CrearTransaccion();
            try
            {
                DataTable dt = new DataTable("TBL_AUTORIZACION");
                string sql = " select isnull(max(numero),0) as maximo from VAUTORIZACION with(nolock)";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                // The next number is the current maximum plus one. A maximum of 41 gives 42, and
                // an empty view gives 0 through ISNULL, so 1. Because real numbers start at 1, the
                // 0 returned on failure cannot be mistaken for one.
                int num_auto_cre = int.Parse(dt.Rows[0]["maximo"].ToString());
                num_auto_cre = num_auto_cre + 1;

                DataTable dt_autoriza = new DataTable("TBL_AUTORIZACION");
                // Loads the row with numero 0 so that dt_autoriza gets the view's columns to build
                // a new row from.
                sql = " select * from dbo.VAUTORIZACION with(nolock) where numero=0";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt_autoriza);

                DataTable dtFecha = new DataTable("Fecha");
                // One server timestamp is read and reused, so the authorization and every stamped
                // invoice carry the same time.
                sql = " SELECT GETDATE() AS  FECHA ";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dtFecha);

                DataRow drAutorizacion = dt_autoriza.NewRow();
                drAutorizacion["NUMERO"] = num_auto_cre;
                drAutorizacion["FECHA_INGRESO"] = dtFecha.Rows[0]["FECHA"].ToString();
                drAutorizacion["OFICINA_GENERADA"] = oficina;
                // The client is taken from the first invoice row, so dtFacturas must have at least
                // one row; an empty table fails here and the method returns 0.
                drAutorizacion["TIPO_IDCLIENTE"] = dtFacturas.Rows[0]["TIPO_ID_CIENTE"].ToString();
                drAutorizacion["NUMERO_IDCLIENTE"] = dtFacturas.Rows[0]["NUMERO_IDCLIENTE"].ToString();
                drAutorizacion["NUMERO_FACT_CANJEADAS"] = num_fact_canjeadas;
                drAutorizacion["ID_ARTICULOS_PROMOCION"] = id_articulos_promocion;
                drAutorizacion["ESTADO_PROCESADO"] = "N";
                drAutorizacion["COMENTARIO"] = "";
                drAutorizacion["ID_PREMIO"] = id_premio;
                dt_autoriza.Rows.Add(drAutorizacion);

                // NUMERO is set as the key of the new row before it is passed to Grabar.
                DataColumn[] key1 = new DataColumn[1];
                key1[0] = dt_autoriza.Columns["NUMERO"];
                dt_autoriza.PrimaryKey = key1;



                Grabar(dt_autoriza);

                // The invoice key is company, branch, office, invoice number and article.
                // Guarda_Ingreso_Facturas keys the same table without SUCURSAL.
                DataColumn[] key = new DataColumn[5];
                key[0] = dtFacturas.Columns["COMPANIA"];
                key[1] = dtFacturas.Columns["SUCURSAL"];
                key[2] = dtFacturas.Columns["OFICINA"];
                key[3] = dtFacturas.Columns["NUMERO_FACTURA"];
                key[4] = dtFacturas.Columns["CODIGO_ARTICULO"];
                dtFacturas.PrimaryKey = key;
                for (int i = 0; i < dtFacturas.Rows.Count; i++)
                {

                    // Only rows already marked PROCESADA are stamped. All other rows go to Grabar
                    // with whatever changes they already carry.
                    if (dtFacturas.Rows[i]["ESTADO"].ToString() == "PROCESADA")
                    {
                        dtFacturas.Rows[i]["FECHA_CANGE"] = dtFecha.Rows[0]["FECHA"].ToString();
                        dtFacturas.Rows[i]["NUMERO_AUTORIZACION"] = num_auto_cre;
                    }
                }
                Grabar(dtFacturas);

                tra.Commit();
                return num_auto_cre;
            }
            catch (Exception ex)
            {
                if (tra != null)
                    tra.Rollback();
                new Exception("Error al Modificar Facturas", ex);
                return 0;
            }
            finally
            {
                // Runs after both commit and rollback, so the connection is closed and the base
                // Transaccion is cleared on every path.
                if (tra != null)
                {
                    if (tra.Connection != null)
                        tra.Connection.Close();
                    Transaccion = null;
                }
            }
        }
        /// <summary>
        /// Reverses an authorization in one transaction. It marks the authorization 'A', moves its
        /// client into COMENTARIO, and returns every invoice stamped with it to NOPROCESADA.
        /// Returns false if anything fails, including when no authorization has that number.
        /// </summary>
        public bool Reverso_Autorizacion(int numero_autorizacion)
        {
            IDbTransaction tra = CrearTransaccion();
            try
            {
                DataTable dt = new DataTable("TBL_AUTORIZACION");
                string sql = " select * from dbo.VAUTORIZACION with(nolock) where numero=" + numero_autorizacion;

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);

                DataColumn[] key1 = new DataColumn[1];
                key1[0] = dt.Columns["NUMERO"];
                dt.PrimaryKey = key1;

                dt.Rows[0]["ESTADO_PROCESADO"] = "A";
                // The client is kept as type|number, for example "C|123", before both client
                // fields are emptied.
                dt.Rows[0]["COMENTARIO"] = dt.Rows[0]["TIPO_IDCLIENTE"].ToString() + "|" + dt.Rows[0]["NUMERO_IDCLIENTE"].ToString();
                dt.Rows[0]["TIPO_IDCLIENTE"] = "";
                dt.Rows[0]["NUMERO_IDCLIENTE"] = "";


                Grabar(dt);

                DataTable dtMaestroFactAuxiliar = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
                sql = " SELECT * FROM EasyGestionEmpresarial.dbo.vmaestrofact_auxiliar WHERE NUMERO_AUTORIZACION=" + numero_autorizacion;

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dtMaestroFactAuxiliar);

                DataColumn[] key = new DataColumn[5];
                key[0] = dtMaestroFactAuxiliar.Columns["COMPANIA"];
                key[1] = dtMaestroFactAuxiliar.Columns["SUCURSAL"];
                key[2] = dtMaestroFactAuxiliar.Columns["OFICINA"];
                key[3] = dtMaestroFactAuxiliar.Columns["NUMERO_FACTURA"];
                key[4] = dtMaestroFactAuxiliar.Columns["CODIGO_ARTICULO"];
                dtMaestroFactAuxiliar.PrimaryKey = key;
                for (int i = 0; i < dtMaestroFactAuxiliar.Rows.Count; i++)
                {
                    // Resetting ESTADO, FECHA_CANGE and NUMERO_AUTORIZACION to the values
                    // Guarda_Ingreso_Facturas gives new rows makes these invoices match
                    // Buscar_Producto's NOPROCESADA filter again.
                    dtMaestroFactAuxiliar.Rows[i]["ESTADO"] = "NOPROCESADA";
                    dtMaestroFactAuxiliar.Rows[i]["FECHA_CANGE"] = "1900/01/01";
                    dtMaestroFactAuxiliar.Rows[i]["NUMERO_AUTORIZACION"] = 0;
                }
                Grabar(dtMaestroFactAuxiliar);

                tra.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (tra != null)
                    tra.Rollback();
                new Exception("Error al Reverso Autorizacion", ex);
                return false;
            }
            finally
            {
                if (tra != null)
                {
                    if (tra.Connection != null)
                        tra.Connection.Close();
                    Transaccion = null;
                }
            }
        }
        /// <summary>
        /// Adds one manually entered invoice line with ESTADO NOPROCESADA and ORIGEN INGRESO. It
        /// returns true only when the row is written and committed. Duplicates return false, and
        /// errors roll back and are rethrown wrapped.
        /// </summary>
        public bool Guarda_Ingreso_Facturas(string compania, string sucursal, string oficina, string id_bodega, string sri, 
            string num_factura, string numero_idcliente, string nombre_cli, string cod_art, int cantidad, string usuario,
            string tipo_id)
        {
            IDbTransaction tra = CrearTransaccion();
            try
            {
                string sql = "";

                DataTable dtFacVirtual = new DataTable("dbo.Vmaestrofact_todos");
                // The invoice number is checked in Vmaestrofact_todos with a fixed prefix; any
                // match rejects the entry.
                sql = " select numero_factura from dbo.Vmaestrofact_todos where Serie_Factura = '002F"+EscaparTexto(num_factura.Trim())+"'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dtFacVirtual);


                if (dtFacVirtual.Rows.Count == 0)
                {
                    DataTable dtMaestroFactAuxiliar = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
                    sql = " SELECT * FROM EasyGestionEmpresarial.dbo.vmaestrofact_auxiliar WHERE numero_factura='" + EscaparTexto(num_factura.Trim()) + "' AND CODIGO_ARTICULO='" + EscaparTexto(cod_art.Trim()) + "'";

                    ComandoSelect = CrearComando(sql, CommandType.Text);
                    Recuperar(dtMaestroFactAuxiliar);

                    // An existing line with the same invoice number and article is treated as a
                    // duplicate whatever its company or office. Both false paths return without
                    // commit or rollback, leaving finally to close the connection.
                    if (dtMaestroFactAuxiliar.Rows.Count == 0)
                    {
                        DataRow dr = dtMaestroFactAuxiliar.NewRow();
                        dr["COMPANIA"] = compania.Trim();
                        dr["SUCURSAL"] = sucursal.Trim();
                        dr["OFICINA"] = oficina.Trim();
                        dr["NUMERO_FACTURA"] = num_factura.Trim();
                        dr["CODIGO_BODEGA"] = id_bodega.Trim();
                        dr["NOMBRE_CLIENTE"] = nombre_cli.Trim();
                        dr["TIPO_ID_CIENTE"] = tipo_id.Trim();
                        dr["NUMERO_IDCLIENTE"] = numero_idcliente.Trim();
                        dr["DIRECCION_CLIENTE"] = "";
                        dr["CODIGO_ARTICULO"] = cod_art.Trim();
                        DataTable dt_desc = new DataTable("");
                        // The article description is read from the server function
                        // Descripcion_Articulo, not passed in by the caller.
                        sql = " SELECT dbo.Descripcion_Articulo('" + EscaparTexto(cod_art.Trim()) + "') AS nombre";
                        ComandoSelect = CrearComando(sql, CommandType.Text);
                        Recuperar(dt_desc);
                        dr["DESCRIPCION_ARTICULO"] = dt_desc.Rows[0]["nombre"].ToString();
                        dr["CANTIDAD_ARTICULO"] = cantidad;
                        dr["CODIGO_MEDICO"] = "";
                        dr["CIUDAD"] = "";
                        dr["PROVINCIA"] = "";
                        dr["ESTADO"] = "NOPROCESADA";
                        dr["DEVOLUCION"] = "";
                        dr["OBSERVACION"] = "";
                        // FECHA_FACTURA and FECHA_INGRESO come from the local machine's clock,
                        // whereas Modificar_Facturas uses the server's GETDATE.
                        dr["FECHA_FACTURA"] = System.DateTime.Now;
                        dr["FECHA_CARGA"] = System.DateTime.Parse("1900/01/01");
                        dr["FECHA_INGRESO"] = System.DateTime.Now;
                        dr["FECHA_CANGE"] = System.DateTime.Parse("1900/01/01");
                        dr["NUMERO_AUTORIZACION"] = 0;
                        dr["NUMERO_FACTURA_CANJE"] = "";
                        dr["ORIGEN"] = "INGRESO";
                        dr["USUARIO_INGRESO"] = usuario.Trim();
                        dr["ESTABLECIMIENTO_SRI"] = sri.Trim();
                        dtMaestroFactAuxiliar.Rows.Add(dr);
                        DataColumn[] key = new DataColumn[4];
                        key[0] = dtMaestroFactAuxiliar.Columns["COMPANIA"];
                        key[1] = dtMaestroFactAuxiliar.Columns["OFICINA"];
                        key[2] = dtMaestroFactAuxiliar.Columns["NUMERO_FACTURA"];
                        key[3] = dtMaestroFactAuxiliar.Columns["CODIGO_ARTICULO"];
                        dtMaestroFactAuxiliar.PrimaryKey = key;

                        Grabar(dtMaestroFactAuxiliar);

                        tra.Commit();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (tra != null)
                    tra.Rollback();
                throw new Exception("Error al Guarda_Ingreso_Facturas", ex);
            }
            finally
            {
                if (tra != null)
                {
                    if (tra.Connection != null)
                        tra.Connection.Close();
                    Transaccion = null;
                }
            }
        }
        /// <summary>
        /// Returns one promotion by its id, with the same extra columns as Saca_Promociones_Codigo
        /// but MARCADO 'S'. Returns null on failure.
        /// </summary>
        public DataTable Saca_Promociones(int id_articulo_promocion)
        {
            try
            {
                DataTable dt = new DataTable("TBL_ARTICULOS_PROMOCIONES");
                string sql = "SELECT *,'S' AS MARCADO,getdate() as fecha_servidor,0 as saldo,'' as cupon,dbo.fn_ConcatenaPromocion(codigo,ap.cantidad) promocion";
                sql += " FROM dbo.VARTICULOS_PROMOCIONES as ap with(nolock) ";
                sql = sql + " where ap.ID_ARTICULOS_PROMOCION=" + id_articulo_promocion;

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);

                return dt;

            }
            catch (Exception ex)
            {
                new Exception("Error Saca_Promociones", ex);
                return null;
            }

        }
        /// <summary>
        /// Saves the table and returns the still-open transaction uncommitted, so the caller must
        /// commit or roll back and close its connection. On failure it rolls back, closes the
        /// connection and returns null.
        /// </summary>
        public IDbTransaction Guarda_Facturas_MastroFactAuxiliar(DataTable dtFacturasMaestroFactAuxiliar)
        {
            IDbTransaction tra = CrearTransaccion();
            try
            {
                Grabar(dtFacturasMaestroFactAuxiliar);
                return tra;
            }
            catch
            {
                IDbConnection conexion = tra.Connection;
                tra.Rollback();
                conexion.Close();
                return null;
            }
        }
        /// <summary>
        /// Sends sql exactly as given, with no escaping and no error handling, so exceptions reach
        /// the caller and any values in the text must already be quoted.
        /// </summary>
        public DataTable EjecutarConsulta(string sql, string nombre_tabla)
        {
            DataTable dtResultado = new DataTable(nombre_tabla);
            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dtResultado);
            return dtResultado;
        }
        /// <summary>
        /// Runs the stored procedure PA_PV_FacturasCanjeCliente for one client and article over a
        /// date range. Errors are rethrown carrying only the original message.
        /// </summary>
        public DataTable Factura_Cliente_Canjes(string numero_idcliente, string codigo_producto, DateTime fecha_inicio, DateTime fecha_fin)
        {
            
        try
        {
            DataTable dt = new DataTable("EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar");
            string sql = "EXECUTE PA_PV_FacturasCanjeCliente '" + EscaparTexto(numero_idcliente) + "','" + EscaparTexto(codigo_producto.Trim()) + "',@p0,@p1";
            // The two dates are handed to ADParametros.Agregar with the command, which the text
            // references as @p0 and @p1, instead of being written into the SQL text.
            ComandoSelect = ADParametros.Agregar(CrearComando(sql, CommandType.Text), fecha_inicio, fecha_fin);
            Recuperar(dt);
            return dt;
            
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message);
        }
        
    }
    }
}
