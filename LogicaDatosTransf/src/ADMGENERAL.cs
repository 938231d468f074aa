/*
 * Runs SQL Server queries over one connection made in the constructor and returns each result as a
 * DataTable. Every public method follows the same path: it builds a new SqlCommand on the shared
 * connection, opens the connection only when it is closed, loads the rows, closes the connection
 * and returns the table. When the connection cannot be opened the method returns null. Any
 * exception closes an open connection and is rethrown as a new Exception with the same message.
 * obtenerOficinas reads its rows through SQL Server's FOR XML output and a DataSet rather than
 * through a data reader.
 */
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System;



namespace LogicaDatosTransf
{
    public class ADMGENERAL
	    {
            /// <summary>
            /// Shared by every query; it is opened at the start of a call and closed again after a
            /// successful read, so it is not held open between calls.
            /// </summary>
            SqlConnection objCon = null;
            /// <summary>
            /// Holds the command of the most recent call; each public method replaces it before
            /// executing.
            /// </summary>
            SqlCommand objComand = null;
            string strConexion = "";
            /// <summary>
            /// Only stores the string and builds the connection object; the server is not contacted
            /// until the first query opens it.
            /// </summary>
            public ADMGENERAL(string connecionString)
	        {
                strConexion = connecionString;
                objCon = new SqlConnection(strConexion);
	        }
            /// <summary>
            /// Swallows the failure and reports it as false, which the public methods turn into a
            /// null result.
            /// </summary>
            private bool iniciarConexion()
            {
                try
                {
                    objCon.Open();
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            private void cerrarConexion()
            {
                objCon.Close();
            }
            /// <summary>
            /// Executes the given text exactly as passed, with no parameters, and returns the rows
            /// of its first result set.
            /// </summary>
            public DataTable ejecutarSql(string sql)
            {
                bool Abierto = true;
               
                try
                {
                    objComand = new SqlCommand(sql, objCon);
                    // The connection is opened only when Closed; in any other state Abierto stays
                    // true and the connection is used as it is.
                    if (objCon.State == ConnectionState.Closed)
                        Abierto = iniciarConexion();
                    if (Abierto)
                    {
                        SqlDataReader objDataReader = objComand.ExecuteReader();
                        DataTable dt = new DataTable();
                        // Load takes its column names and types from the reader's schema, so the
                        // table mirrors the query's select list.
                        dt.Load(objDataReader);
                        if (dt != null)
                        {
                            // Closing here means the next call on this instance reopens the
                            // connection.
                            cerrarConexion();
                            return dt;
                        }
                        else
                        {
                            cerrarConexion();
                            return new DataTable();
                        }
                    }
                    else
                    {
                        
                        // Null tells the caller the connection could not be opened, as distinct
                        // from a query that returned no rows.
                        return null;
                    }
                }
                catch (Exception e)
                {
                    // Closing the connection before rethrowing keeps a failed query from leaving
                    // it open; only the message is carried into the new exception.
                    if (objCon.State == ConnectionState.Open)
                        objCon.Close();
                    throw new Exception(e.Message);
                }
            }
            public DataTable obtenerOficinas()
            {
                bool Abierto = true;
                try
                {
                    // Selects every office column plus its network IP, only for offices flagged
                    // migrada=1.
                    string sqlOficinas = " SELECT o.*,os.ip_red FROM dbo.OFICINA_IP_SERVER AS os WITH(NOLOCK)"
                                  + "INNER JOIN dbo.OFICINAS AS o WITH(NOLOCK)"  
                                  + " ON os.oficina=o.CODIGO_OFICINA WHERE migrada=1 ";
                    // PATH('dtResultado') turns each row into a dtResultado element under a single
                    // XML root, so ReadXml infers one table named dtResultado whose columns are
                    // all strings.
                    string sqlOficinasXml = sqlOficinas + " FOR XML PATH('dtResultado'), ROOT('XML') ";
                     objComand = new SqlCommand(sqlOficinasXml, objCon);
                    if (objCon.State == ConnectionState.Closed)
                        Abierto = iniciarConexion();
                    if (Abierto)
                    {
                        // ExecuteXmlReader depends on the FOR XML clause above; the command must
                        // return XML for this call to work.
                        XmlReader lector = objComand.ExecuteXmlReader();
                        DataSet ds = new DataSet();
                        ds.ReadXml(lector);
                        // When no table is inferred from the XML, an empty table is returned
                        // instead of indexing Tables[0].
                        if (ds.Tables.Count > 0)
                        {
                            cerrarConexion();
                            return ds.Tables[0];
                        }
                        else
                        {
                            cerrarConexion();
                            return new DataTable();
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception e)
                {
                    if (objCon.State == ConnectionState.Open)
                        objCon.Close();
                    throw new Exception(e.Message);
                }
            }
            public DataTable obtenerStock(string codigo, string sucursal, string oficina)
            {
                bool Abierto = true;
                string sql = "SELECT top 100 a.*, isnull(cb.codigo_barra,'') as codigo_barra "
                   + ",isnull(cb.estado,'') as estado, "
                   + " isnull(cb.es_principal,'') as es_principal, isnull(cb.es_caja,'') as es_caja"
                   + ",um.*, cl.descripcion as nombreClase"
                   + ",ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0) AS existenciak, "
                   + " CONVERT(INT,ISNULL(CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0)/a.valor_POS),0))AS entero, "
                   + " CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0)-ISNULL(CONVERT(INT,ISNULL(kar.CANTIDAD_TOTAL - isnull(pvr.reservado,0),0)/a.valor_POS)*a.valor_POS,0))AS fraccion  "
                   + " FROM  varticulos_sinprecio a (nolock) "
                   + " left outer join tbl_articulos_codigosbarra cb (nolock) "
                   + " on  a.codigo = cb.codigo  "
                   + " inner join tbl_unidadmedida as um (nolock) "
                   + " on a.UNIDAD_POS = um.idunidadmedida "
                   + " inner join tbl_clases as cl (nolock) on a.clase =cl.clase "
                   + " left JOIN "
                   + " (\t"
                   + "SELECT k.codigo_producto AS codigo,k.CANTIDAD_TOTAL,k.entero,k.fraccion "
                   + " FROM dbo.tbl_movinvent as k WITH(NOLOCK) "
                   + "\tinner join "
                   + "\t\t("
                   + "SELECT codigo_producto,max(NumeroSecuencialMovimiento) as numsec  " 
                   + "\t\t\tFROM dbo.tbl_movinvent WITH(NOLOCK) WHERE idbodega=@oficina " 
                   + "AND Estado='ACTIVO'  and codigo_producto in (@codigo) "
                   + "group by codigo_producto "
                   + ")V on k.NumeroSecuencialMovimiento=V.numsec "
                   + "AND k.codigo_producto = V.codigo_producto"
                   + ") kar ON a.codigo=kar.CODIGO "
                   + " LEFT JOIN pv_articulos_reservados pvr "
                   + " ON a.codigo=pvr.codigo"
                   + " WHERE a.codigo in (@codigo)";
                // The inner subquery picks, per product, the highest NumeroSecuencialMovimiento
                // among ACTIVO movements, and the join back to tbl_movinvent takes that row's
                // balance.
                try
                {
                    objComand = new SqlCommand(sql, objCon);
                    // Both values are bound as string parameters, with null sent as an empty
                    // string, so @codigo inside IN (...) compares against that one value.
                    objComand.Parameters.AddWithValue("@oficina", oficina ?? "");
                    objComand.Parameters.AddWithValue("@codigo", codigo ?? "");
                    if (objCon.State == ConnectionState.Closed)
                        Abierto = iniciarConexion();
                    if (Abierto)
                    {
                        SqlDataReader objDataReader = objComand.ExecuteReader();
                        DataTable dt = new DataTable();
                        dt.Load(objDataReader);
                        if (dt != null)
                        {
                            cerrarConexion();
                            return dt;
                        }
                        else
                        {
                            cerrarConexion();
                            return new DataTable();
                        }
                    }
                    else
                    {

                        return null;
                    }
                }
                catch (Exception e)
                {
                    if (objCon.State == ConnectionState.Open)
                        objCon.Close();
                    throw new Exception(e.Message);
                }
            }
            /// <summary>
            /// Lists users whose transfer registration is in LOGON state and whose profile is
            /// enabled for the PV application's recibir_transferencias transaction.
            /// </summary>
            public DataTable obtenerUsuarios(string ip, string sucursal, string oficina)
            {
                bool Abierto = true;

                // TRANSF_REGISTRO_USUARIO is read through a three-part name from
                // EasyGestionEmpresarial, while usuarios and Atribuciones resolve in the
                // connection's current database; rows match on nombreUsuario = NombreCorto.
                string sql = "SELECT tru.nombreUsuario AS NombreCorto,"
                    +"tru.Ipcaja AS Direccion_IP,"
                    +"tru.Estado,"
                    + "u.Nombre,"
                    + "u.apellido,"
                    + "u.cedula,"
                    + "u.perfil_Referencia "
                  +" FROM EasyGestionEmpresarial.dbo.TRANSF_REGISTRO_USUARIO AS tru WITH(NOLOCK) "
                  + " INNER JOIN  usuarios AS u WITH(NOLOCK)"
                  + "ON tru.nombreUsuario=u.NombreCorto "
                  + "WHERE tru.Estado='LOGON' "
                  + "AND u.Perfil_Referencia  "
                  + "IN"
                  + "(" 
                  +" SELECT    "
                  +" NombreCorto "
                  + "  FROM Atribuciones "
                  + " WHERE Aplicacion = 'PV' "
                  + "  AND Transaccion = 'recibir_transferencias' "
                  + "AND Habilitado = 'True'"
                  + ")";

                try
                {
                    // The command has no parameters, so the result is the same for any ip,
                    // sucursal or oficina passed in.
                    objComand = new SqlCommand(sql, objCon);
                    if (objCon.State == ConnectionState.Closed)
                        Abierto = iniciarConexion();
                    if (Abierto)
                    {
                        SqlDataReader objDataReader = objComand.ExecuteReader();
                        DataTable dt = new DataTable();
                        dt.Load(objDataReader);
                        if (dt != null)
                        {
                            cerrarConexion();
                            return dt;
                        }
                        else
                        {
                            cerrarConexion();
                            return new DataTable();
                        }
                    }
                    else
                    {
                        // As in the other methods, null here means the connection could not be
                        // opened.
                        return null;
                    }
                }
                catch (Exception e)
                {
                    if (objCon.State == ConnectionState.Open)
                        objCon.Close();
                    throw new Exception(e.Message);
                }
            }
	    }
}
