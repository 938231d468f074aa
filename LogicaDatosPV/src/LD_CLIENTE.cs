/*
 * Reads and saves customer data for the point-of-sale layer through the inherited ADGenerico
 * helpers. Every read builds a SQL string, stores the command in the inherited ComandoSelect and
 * then calls Recuperar to load a new DataTable, so each call overwrites ComandoSelect and must set
 * it before calling Recuperar. Search filters concatenate caller values into SQL literals after
 * Escapar doubles their single quotes. Saving takes a DataSet whose first two tables hold
 * customers and addresses, and writes them in that order inside one transaction. Apart from
 * EjecutarConsulta and the schema methods, failures come back in the return value instead of being
 * thrown.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;
using System.Data.SqlClient;

namespace LogicaDatos_PV
{
    public class LD_CLIENTE : ADGenerico
    {
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="aplicacion">Codigo de la aplicación</param>
        /// <param name="basedatos">Nombre de la base de datos</param>
        public LD_CLIENTE(string aplicacion, string basedatos)
            : base(aplicacion, basedatos) { }

        /// <summary>
        /// Duplica las comillas simples de un valor que se inserta en un literal SQL
        /// </summary>
        private static string Escapar( string valor )
        {
            // Doubling each quote keeps a value inside its SQL literal, so O'Brien becomes
            // O''Brien. A null stays null and adds nothing when concatenated, so the pattern
            // becomes '%%' or a bare '%'.
            return valor == null ? null : valor.Replace( "'", "''" );
        }

        /// <summary>
        /// OBTENER DATATABLE DE UNA CONSULTA SELECT
        /// </summary>
        /// <param name="sql">Codigo SQL Server</param>
        /// <returns>Datatable con el resultado de la consulta</returns>
        public DataTable EjecutarConsulta( string sql )
        {
            // The caller's SQL runs exactly as given, and nothing is caught, so errors from
            // CrearComando or Recuperar reach the caller.
            DataTable dt = new DataTable( "dtdatos" );
            ComandoSelect = CrearComando( sql, CommandType.Text );
            Recuperar( dt );
            return dt;
        }

        /// <summary>
        /// Retorna un datatable con la estructura de tbl_clientes
        /// </summary>
        public DataTable SchemaClientes( )
        {
            DataTable dt = new DataTable( "dtdatos" );
            // TOP 0 returns no rows but keeps the column layout, giving an empty table that a
            // caller can fill with customer rows.
            string sql = "select top 0 * from tbl_clientes (nolock)";
            ComandoSelect = CrearComando( sql, CommandType.Text );
            Recuperar( dt );
            return dt;
        }

        /// <summary>
        /// Retorna un datatable con la estructura de tbl_direcciones
        /// </summary>
        public DataTable SchemaDirecciones( )
        {
            DataTable dt = new DataTable( "dtdatos" );
            // GrabarCliente reads customers from table index 0 and addresses from index 1, so this
            // table goes second in the DataSet passed to it.
            string sql = "select top 0 * from tbl_direcciones (nolock)";
            ComandoSelect = CrearComando( sql, CommandType.Text );
            Recuperar( dt );
            return dt;
        }

        /// <summary>
        /// Graba un dataset con tablas en memoria de clientes y direcciones
        /// </summary>
        /// <param name="ds">Dataset con tablas en memoria de clientes y direcciones</param>
        /// <returns>"OK" si se grabó, o el mensaje de error</returns>
        public string GrabarCliente( DataSet ds )
        {
            // The transaction is created before the try, so a failure here is thrown to the caller
            // instead of being returned as a message.
            IDbTransaction idTran = CrearTransaccion();
            try
            {
                // Grabar works on copies, so the tables in ds are left unchanged. A DataSet with
                // fewer than two tables makes the indexer throw, and that error is returned below.
                DataTable dtClientes = ds.Tables[ 0 ].Copy();
                DataTable dtDirecciones = ds.Tables[ 1 ].Copy();

                //Se graba el cliente después la direccion
                if ( dtClientes.Rows.Count > 0 ) Grabar( dtClientes );
                // Customers are written before addresses because address rows carry the customer's
                // tipo_idcliente and numero_idcliente. An empty table is skipped.
                if ( dtDirecciones.Rows.Count > 0 ) Grabar( dtDirecciones );

                //Actualizo la transaccion
                idTran.Commit( );
                // Callers must compare the result with "OK"; any other string is an exception
                // message.
                return "OK";
            }
            catch ( Exception ex )
            {
                // The rollback undoes both writes, so a failed address save also discards the
                // customer.
                if ( idTran != null ) idTran.Rollback( );
                return ex.Message;
            }
        }

        /// <summary>
        /// Retorna un datatable con los tipos de cliente
        /// </summary>
        public DataTable ObtenerTipoCliente( string where )
        {
            try
            {
                DataTable dtClientes = new DataTable( "tbl_clasecliente" );
                // The first SELECT puts a placeholder row with id -1 ahead of the real classes.
                // Because tbl_clasecliente is read with *, UNION ALL needs it to have exactly
                // three compatible columns.
                string sql = "SELECT '-1' AS idClaseCliente,'[SELECCIONE UNA OPCIÓN]' AS DESCRIPCION,0 AS DESCUENTO " +
                              " UNION ALL " +
                              " SELECT * FROM dbo.tbl_clasecliente WITH (NOLOCK)";

                // The caller's condition is appended as raw SQL and attaches only to the second
                // SELECT, so the placeholder row always comes back. For example, "DESCUENTO > 0"
                // ends the query with "WITH (NOLOCK) where DESCUENTO > 0". A null where throws,
                // and like any other error it returns null.
                if ( !where.Equals( "" ) )
                    where = "where " + where;
                sql += " " + where;

                ComandoSelect = CrearComando( sql, CommandType.Text );
                Recuperar( dtClientes );
                return dtClientes;
            }
            catch
            {
                return null;
            }
        }

        public DataTable ObtenerClientePrediccion( string numero_id, string Nombre )
        {
            DataTable dtClientes = new DataTable( "dtDatos" );
            try
            {
                string sql = "";
                // Up to 20 customers joined to their addresses are copied into the session temp
                // table #tmp. A customer with several addresses gives several rows, and one with
                // no address gives null address columns.
                sql = "select top 20 c.compania,c.tipo_idcliente,c.numero_idcliente,c.nombre_razon,c.tipo_cliente,c.estatus,c.tipo_idgrupo,c.numeroid_grupo, " +
                " c.esgrupo,c.email,c.esempleado,c.estado_cartera,c.cli_logica_convenios,cli_fecha_nacimiento,cli_sexo,c.cve_id_estado_validacion, " +
                " c.cli_id_lugar_referencia,c.nombre_comercial,c.id_cliente,c.esproveedor,c.contribuyente_especial, " +
                " d.id_direccion,d.direccion,d.num_fono1,d.num_fono2,c.codigo_vendedor, c.ciudad into #tmp " +
                " from tbl_clientes c (nolock) " +
                " left outer join tbl_direcciones d (nolock) on " +
                " c.tipo_idcliente = d.tipo_idcliente " +
                " and c.numero_idcliente = d.numero_idcliente ";
                string strWhere = "";

                // The id takes priority: when numero_id is set, only a prefix match on it is used
                // and Nombre is ignored. Otherwise Nombre is matched anywhere in nombre_razon. For
                // example, "0912" gives "like '0912%'", while an empty id with the name "ana"
                // gives "like '%ana%'".
                if ( !numero_id.Equals( "" ) )
                    strWhere = " c.numero_idcliente like '" + Escapar( numero_id ) + "%'";
                else
                    strWhere = strWhere + " c.nombre_razon like '%" + Escapar( Nombre ) + "%'";

                if ( !strWhere.Equals( "" ) )
                {
                    // Rows with estatus 2 are always excluded.
                    sql = sql + " where " + strWhere + " and estatus <> 2 ";
                }
                else
                {
                    strWhere = " where estatus <> 2 ";

                    sql = sql + strWhere;
                }

                // This second statement in the same batch reads #tmp sorted by name. TOP 20 was
                // applied while filling #tmp, which has no ORDER BY, so the sort only orders the
                // 20 rows already chosen.
                sql += " select * from #tmp order by nombre_razon ";
                ComandoSelect = CrearComando( sql, CommandType.Text );
                Recuperar( dtClientes );

                if ( dtClientes.Rows.Count > 0 )
                    return dtClientes;
                else
                    return dtClientes;
            }
            catch ( Exception ex )
            {
                // On failure the caller gets idError and Error columns and a row holding -2 and
                // the exception message.
                dtClientes.Columns.Add( "idError" );
                dtClientes.Columns.Add( "Error" );
                dtClientes.Rows.Add( new Object[] { "-2", ex.Message } );
                dtClientes.TableName = "dtDatos";
                return dtClientes;
            }
        }

        /// <summary>
        /// Retorna un datatable con los clientes que cumplen el filtro
        /// </summary>
        public DataTable ObtenerCliente( string tipo_id, string numero_id, string Nombre )
        {
            DataTable dtClientes = new DataTable( "dtDatos" );
            try
            {
                string sql = "";
                // This query has the same shape as ObtenerClientePrediccion, but returns up to 50
                // rows and combines its filters with AND.
                sql = "select top 50 c.compania,c.tipo_idcliente,c.numero_idcliente,c.nombre_razon,c.tipo_cliente,c.estatus,c.tipo_idgrupo,c.numeroid_grupo, " +
                " c.esgrupo,c.email,c.esempleado,c.estado_cartera,c.cli_logica_convenios,cli_fecha_nacimiento,cli_sexo,c.cve_id_estado_validacion, " +
                " c.cli_id_lugar_referencia,c.nombre_comercial,c.id_cliente,c.esproveedor,c.contribuyente_especial, " +
                " d.id_direccion,d.direccion,d.num_fono1,d.num_fono2,c.codigo_vendedor, c.ciudad into #tmp " +
                " from tbl_clientes c (nolock) " +
                " left outer join tbl_direcciones d (nolock) on " +
                " c.tipo_idcliente = d.tipo_idcliente " +
                " and c.numero_idcliente = d.numero_idcliente ";
                string strWhere = "";

                if ( !tipo_id.Equals( "" ) )
                {
                    // Type C selects every tipo_idcliente except S, and any other type must match
                    // exactly. For example, "C" with numero_id "17" gives " c.tipo_idcliente <>
                    // 'S' and c.numero_idcliente like '17%'".
                    if ( tipo_id.Equals( "C" ) )
                        strWhere = " c.tipo_idcliente <> 'S'";
                    else
                        strWhere = " c.tipo_idcliente = '" + Escapar( tipo_id ) + "'";
                }

                // Each filter opens the clause when strWhere is still empty and is joined with
                // "and" otherwise. All three parameters must be non-null because Equals is called
                // on each of them.
                if ( !numero_id.Equals( "" ) && strWhere.Equals( "" ) )
                    strWhere = " c.numero_idcliente like '" + Escapar( numero_id ) + "%'";
                else if ( !numero_id.Equals( "" ) )
                    strWhere = strWhere + " and c.numero_idcliente like '" + Escapar( numero_id ) + "%'";

                if ( !Nombre.Equals( "" ) && strWhere.Equals( "" ) )
                    strWhere = " c.nombre_razon like '%" + Escapar( Nombre ) + "%'";
                else if ( !Nombre.Equals( "" ) )
                    strWhere = strWhere + " and c.nombre_razon like '%" + Escapar( Nombre ) + "%'";

                if ( !strWhere.Equals( "" ) )
                {
                    sql = sql + " where " + strWhere + " and estatus <> 2 ";
                }
                else
                {
                    strWhere = " where estatus <> 2 ";

                    sql = sql + strWhere;
                }

                sql += " select * from #tmp order by nombre_razon ";
                ComandoSelect = CrearComando( sql, CommandType.Text );
                Recuperar( dtClientes );

                if ( dtClientes.Rows.Count > 0 )
                    return dtClientes;
                else
                {
                    // An empty result becomes a row with code -1. Callers therefore see -1 for no
                    // data, -2 for an error, and ordinary rows otherwise.
                    dtClientes.Columns.Add( "idError" );
                    dtClientes.Columns.Add( "Error" );
                    dtClientes.Rows.Add( new Object[] { "-1", "No existen datos que mostrar del cliente" } );
                    dtClientes.TableName = "dtDatos";
                    return dtClientes;
                }
            }
            catch ( Exception ex )
            {
                dtClientes.Columns.Add( "idError" );
                dtClientes.Columns.Add( "Error" );
                dtClientes.Rows.Add( new Object[] { "-2", ex.Message } );
                dtClientes.TableName = "dtDatos";
                return dtClientes;
            }

        }

        /// <summary>
        /// Retorna un datatable con los datos de facturación electrónica del cliente
        /// </summary>
        public DataTable ObtenerClientePortalFactElectronica( string numero_idcliente, string tipo_cliente )
        {
            DataTable dtClientes = new DataTable( "PV_ClientesFacturacionElectronica" );
            try
            {
                // Both identification values must match exactly. On an error the table is returned
                // as it stands, so a failure looks the same as a customer with no electronic
                // invoicing data.
                string sql = "SELECT * FROM PV_ClientesFacturacionElectronica  WITH (NOLOCK) " +
                               "WHERE cfe_numero_identificacion='" + Escapar( numero_idcliente ) + "' and cfe_tipo_identificacion='" + Escapar( tipo_cliente ) + "'";
                ComandoSelect = CrearComando( sql, CommandType.Text );
                Recuperar( dtClientes );
                return dtClientes;
            }
            catch ( Exception )
            {
                return dtClientes;
            }
        }

        /// <summary>
        /// Retorna un datatable con los datos adicionales del cliente exportador
        /// </summary>
        public DataTable ObtenerClienteExportador( string numero_idcliente, string tipo_idcliente )
        {
            DataTable dtClientes = new DataTable( "dtDatos" );
            try
            {
                string sql = "";
                // Up to 100 rows of additional data are read. Unlike the customer searches, this
                // query has no estatus filter and no join.
                sql = "select top 100 * from GE_ClientesDatosAdicionales cda";
                string strWhere = "";

                if ( !tipo_idcliente.Equals( "" ) )
                {
                    strWhere = " cda.cda_tipo_idcliente = '" + Escapar( tipo_idcliente ) + "'";
                }


                if ( !numero_idcliente.Equals( "" ) && strWhere.Equals( "" ) )
                    strWhere = " cda.cda_numero_idcliente like '" + Escapar( numero_idcliente ) + "%'";
                else if ( !numero_idcliente.Equals( "" ) )
                    strWhere = strWhere + " and cda.cda_numero_idcliente like '" + Escapar( numero_idcliente ) + "%'";

                if ( !strWhere.Equals( "" ) )
                {
                    sql = sql + " where " + strWhere + " order by cda.cda_numero_idcliente";
                }
                else
                {
                    // The query is sorted even without filters, so TOP 100 returns the first 100
                    // rows by cda_numero_idcliente.
                    strWhere = "  order by cda.cda_numero_idcliente";
                    sql = sql + strWhere;
                }

                ComandoSelect = CrearComando( sql, CommandType.Text );
                Recuperar( dtClientes );
                return dtClientes;
            }
            catch ( Exception )
            {
                // An error returns the table as it stands, which looks the same as an empty
                // search.
                dtClientes.TableName = "dtDatos";
                return dtClientes;
            }
        }


    }
}
