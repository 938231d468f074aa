/*
 * Reads order detail, article, price and office data from SQL Server through the ADGenerico base.
 * Each table method builds a text command with CrearComando, stores it in the inherited
 * ComandoSelect, attaches named parameters with AgregarParametro, and fills a DataTable with
 * Recuperar; ObtenerFecha runs a scalar query instead. Because ComandoSelect is shared state, each
 * call replaces the previous command, and parameters must be added only after it is created. The
 * two article queries log row counts and errors to the Application event log under one source, and
 * every public method returns null instead of throwing when its try block fails.
 */
using System;
using System.Data.SqlClient;
using EasySoft.LogicaDatos;
using System.Data;
using System.Diagnostics;

namespace LogicaDatosFileDraneVia
{
    public class LD_GenerarGuiasTraspasos : ADGenerico
    {
        /// <summary>
        /// One log instance is shared by all calls, and its Source is set again at the start of
        /// each logging method before any WriteEntry.
        /// </summary>
        private EventLog objLog = new EventLog();
        public LD_GenerarGuiasTraspasos(string App, string BDD)
            : base(App, BDD)
        {
        }

        /// <summary>
        /// Adds the parameter to whatever command is in ComandoSelect at that moment, so it must
        /// follow CrearComando. A null value becomes DBNull.Value: a null tipoDocumento sends tipo
        /// = NULL, which matches no row.
        /// </summary>
        private void AgregarParametro(string nombre, object valor)
        {
            IDbDataParameter parametro = ComandoSelect.CreateParameter();
            parametro.ParameterName = nombre;
            parametro.Value = valor ?? DBNull.Value;
            ComandoSelect.Parameters.Add(parametro);
        }

        /// <summary>
        /// Returns one row per order line whose cantidad_enviada is above zero, with the article's
        /// principal barcode, unit names, brand and segment, sorted by description. The inner joins
        /// drop lines whose article has no barcode marked 'S' or no matching marca rows.
        /// </summary>
        public DataTable sacarIART(string numeroID,string tipoDocumento)//IART
        {
            // These calls are outside the try, so a failure to check or create the source reaches
            // the caller as an exception instead of a null result.
            if (!EventLog.SourceExists("GUIASDRANEVIA"))
                EventLog.CreateEventSource("GUIASDRANEVIA", "Application");

            objLog.Source = "GUIASDRANEVIA";

            try
            {
                DataTable DT = new DataTable("dtIART");

                String sql = "SELECT A.codigo,a.descripcion,acb.codigo_barra, " +
                        "(SELECT unidadmedida FROM dbo.tbl_unidadmedida WITH (nolock)WHERE idunidadmedida=a.unidad_POS) AS UNPOS," +
                        "a.valor_POS, " +
                        "(SELECT unidadmedida FROM dbo.tbl_unidadmedida WITH (nolock)WHERE idunidadmedida=a.unidad_proveedor) AS UNCompra," +
                        "a.valor_proveedor, " +
                       "a.fecha_ingreso,a.iva,a.fecha_modificacion,m.descripcion AS marcas,ms.descripcion AS segmentos,a.es_psicotropico,od.cantidad_enviada as cantidad_pedida "+
                        "FROM dbo.tbl_ordencompra_detalle  AS OD WITH (nolock) INNER JOIN dbo.tbl_articulos AS A WITH (NOLOCK) ON OD.codigo_producto=A.codigo " +
                        "INNER JOIN dbo.tbl_articulos_codigosbarra  AS acb ON  A.codigo = acb.codigo AND acb.es_principal='S'  " +
                        "INNER JOIN  dbo.tbl_marca AS m ON a.idmarca=m.idmarca INNER JOIN dbo.tbl_marcas AS ms ON a.marca=ms.marca " +
                        "WHERE tipo =@tipo" +
                        " AND numero_orden_compra=@numero" +
                        " AND  od.cantidad_enviada>0  order by a.descripcion";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                AgregarParametro("@tipo", tipoDocumento);
                AgregarParametro("@numero", numeroID);

                Recuperar(DT);

                // The count is written as a Warning entry even when the query succeeds.
                objLog.WriteEntry("# de Filas Recuperados " + DT.Rows.Count, EventLogEntryType.Warning);

                return DT;
            }
            catch (Exception ex)
            {
                objLog.WriteEntry("Error:" + ex.Message, EventLogEntryType.Error);
                // Null marks a failure, as distinct from a table with zero rows.
                return null;
            }
        }
        /// <summary>
        /// Returns one row for each branch price of every shipped product, so a product priced in
        /// three branches yields three rows, ordered by branch and then product.
        /// </summary>
        public DataTable sacarFPRE(string numeroID, string tipoDocumento)//FPRE
        {

            if (!EventLog.SourceExists("GUIASDRANEVIA"))
                EventLog.CreateEventSource("GUIASDRANEVIA", "Application");

            objLog.Source = "GUIASDRANEVIA";

            try
            {
                DataTable DT = new DataTable("dtFPRE");

                String sql = "SELECT PS.SUCURSAL,PS.COD_ARTICULO, " +
                        "(SELECT unidadmedida FROM dbo.tbl_unidadmedida WITH (nolock)WHERE idunidadmedida=a.unidad_POS) AS UNPOS," +
                        "a.valor_POS, " +
                        "(SELECT unidadmedida FROM dbo.tbl_unidadmedida WITH (nolock)WHERE idunidadmedida=a.unidad_proveedor) AS UNCompra," +
                        "a.valor_proveedor," +
                        "PS.PRECIO_ACT,PS.PRECIO_FACTOR,A.PVP,A.fecha_modificacion " +
                        "FROM dbo.tbl_ordencompra_detalle  AS OD WITH (nolock) INNER JOIN dbo.TBL_PRECIOS_SUCURSALES AS PS WITH (NOLOCK)" +
                        "ON OD.codigo_producto=PS.COD_ARTICULO " +
                        "INNER JOIN dbo.tbl_articulos AS A ON OD.codigo_producto=A.codigo " +
                        "WHERE tipo =@tipo" +
                        " AND numero_orden_compra=@numero " +
                        "AND  od.cantidad_enviada>0 ORDER BY ps.SUCURSAL,OD.codigo_producto";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                AgregarParametro("@tipo", tipoDocumento);
                AgregarParametro("@numero", numeroID);

                Recuperar(DT);

                objLog.WriteEntry("# de Filas Recuperados " + DT.Rows.Count, EventLogEntryType.Warning);

                return DT;
            }
            catch (Exception ex)
            {
                objLog.WriteEntry("Error:" + ex.Message, EventLogEntryType.Error);
                return null;
            }
        }
        /// <summary>
        /// Returns the database server's current time as an untyped object from getdate, or null on
        /// any error, without logging.
        /// </summary>
        public Object ObtenerFecha()
        {
            try
            {
                String sql = "select getdate() as fecha";

                this.ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);

                return this.EjecutarEscalar(ComandoSelect);
            }
            catch
            {
                return null;
            }
        }
        public System.Data.DataTable sacarMailsOficinas(string oficina, string sucursal)
        {
            try
            {
                DataTable DT = new DataTable("dtFPRE");

                // The four-part name reads the OFICINAS table through the ServerBodega linked
                // server, returning every column for one branch and office.
                String sql = "SELECT * FROM ServerBodega.bdgeneral.dbo.OFICINAS WITH (NOLOCK) " +

                    " WHERE     (CODIGO_SUCURSAL = @sucursal) AND CODIGO_OFICINA=@oficina";
                
                ComandoSelect = CrearComando(sql, CommandType.Text);
                AgregarParametro("@sucursal", sucursal);
                AgregarParametro("@oficina", oficina);

                Recuperar(DT);

                return DT;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
