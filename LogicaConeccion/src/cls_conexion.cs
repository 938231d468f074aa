/*
 * Wraps one SqlConnection built from four credential values. It offers three readers: a plain
 * query that rethrows, a parameterised query that returns null on failure, and a FOR XML query
 * that can join a caller's transaction. The writers open the shared connection and start a named
 * transaction. They build INSERT or UPDATE text column by column from DataTables, whose TableName
 * names the target and whose PrimaryKey feeds Sentewhere. They commit and return "OK", or roll
 * back, log a BLOQUEOS warning and return "ERROR: " plus the message. Every method uses the same
 * objCon, so calls on one instance must not run at the same time.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
namespace LogicaConeccion
{
    /// <summary>
    /// Clase que maneja la conexion con sqlserver
    /// </summary>
    public class cls_conexion
    {
        /// <summary>
        /// The four settings are kept so ingresarinvnetariototal can build a second instance with
        /// its own connection.
        /// </summary>
        private string SERVER;
        private string BDD;
        private string USER;
        private string PASSWORD;

        /// <summary>
        /// The single connection every method uses; created once in the constructor and opened and
        /// closed per call.
        /// </summary>
        private SqlConnection objCon = null;
        /// <summary>
        /// Assigned only by EjecturaSQLTransacccion; the writers build their own local commands.
        /// </summary>
        private SqlCommand objComand = null;//objeto para manejar consultas
        /// <summary>
        /// The @ markers are plain text in this template and are replaced by the constructor; they
        /// are not SQL parameters.
        /// </summary>
        private string strConexion = "Data Source=" + "@SERVER" + ";Initial Catalog=" + "@BDD" + ";User ID=" + "@USER" + ";Password=" + "@PASSWORD";
        
        public cls_conexion(string SERVER, string BDD, string USER, string PASSWORD)
        {
            this.SERVER = SERVER;
            this.BDD = BDD;
            this.USER = USER;
            this.PASSWORD = PASSWORD;
            strConexion = strConexion.Replace("@SERVER", SERVER);
            strConexion = strConexion.Replace("@BDD", BDD);
            strConexion = strConexion.Replace("@USER", USER);
            strConexion = strConexion.Replace("@PASSWORD", PASSWORD);
            // Creating the SqlConnection does not open it; each method opens it when it needs it.
            objCon = new SqlConnection(strConexion);
        }

        private void iniciarConexion()
        {
            try
            {
                // Errors from Open are swallowed, so a failed open only surfaces when the
                // following command runs on a closed connection and throws.
                objCon.Open();
            }
            catch (Exception e)
            {
                
            }
        }
        private void cerrarConexion()
        {
            objCon.Close();
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que va entre comillas en una sentencia
        /// </summary>
        private static string Comillas(object valor)
        {
            // Dates use yyyy-MM-ddTHH:mm:ss.fff, which SQL Server reads the same whatever the
            // session's language or date format.
            if (valor is DateTime)
                return ((DateTime)valor).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
            // Convert.ToString turns null and DBNull into "", and each ' is doubled, so d'agua is
            // written as d''agua between the quotes.
            return Convert.ToString(valor).Replace("'", "''");
        }
          
        /// <summary>
        /// Funcion que ejecuta el query  y devuelve un dataTabla
        /// </summary>
        /// <param name="SQLQUERY"></param>
        /// <returns></returns>
        public DataTable EjecturaSQL(string SQLQUERY,string tabla)
        {
            try
            {
                DataTable dt = new DataTable(tabla);
                SqlCommand comand = new SqlCommand(SQLQUERY, objCon);
                // 600 seconds, for long reads such as the preview query in
                // ingresarinvnetariototal.
                comand.CommandTimeout = 600;
                SqlDataAdapter sqlDB = new SqlDataAdapter(comand);
                // The connection must be closed on entry; if it is already open, Open throws and
                // the catch closes it before rethrowing.
                objCon.Open();
                sqlDB.Fill(dt);
                objCon.Close();

                return dt;
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open)
                    objCon.Close();
                // Only the message is carried over; the original exception type and stack do not
                // reach the caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Como EjecturaSQL, con los valores en los parametros @p0, @p1...; devuelve null si la consulta falla
        /// </summary>
        public DataTable ejecutarSql(string SQLQUERY, string tabla, params object[] valores)
        {
            try
            {
                DataTable dt = new DataTable(tabla);
                SqlCommand comand = new SqlCommand(SQLQUERY, objCon);
                // The first extra argument becomes @p0, the second @p1, and so on, so the query
                // must use those names in that order.
                for (int i = 0; i < valores.Length; i++)
                    comand.Parameters.AddWithValue("@p" + i, valores[i]);
                // Fill opens a closed connection and closes it again when done, so no explicit
                // Open or Close is needed here.
                new SqlDataAdapter(comand).Fill(dt);
                return dt;
            }
            catch (Exception)
            {
                // Any failure, from bad SQL to an unreachable server, yields null, which callers
                // test instead of catching.
                return null;
            }
        }

        /// <summary>
        /// Funcion que ejecuta el query  y devuelve un dataTabla
        /// </summary>
        /// <param name="SQLQUERY"></param>
        /// <returns></returns>
        public DataTable EjecturaSQLTransacccion(string SQLQUERY, SqlTransaction transaccion)
        {
            try
            {
                // FOR XML PATH turns each row into a dtResultado element under an XML root, and
                // ReadXml rebuilds a table from it. The inferred columns are strings, and a column
                // that is NULL in every row produces no elements and is absent.
                string sql = SQLQUERY + " FOR XML PATH('dtResultado'), ROOT('XML') ";
                objComand = new SqlCommand(sql, objCon,transaccion);
                // abrio records whether this method opened the connection, so it closes only what
                // it opened and leaves a caller's transaction connection open.
                bool abrio = objCon.State == ConnectionState.Closed;
                if (abrio)
                    iniciarConexion();

                DataSet ds = new DataSet();
                using (System.Xml.XmlReader xr = objComand.ExecuteXmlReader())
                {
                    ds.ReadXml(xr);
                }
                if (abrio)
                    cerrarConexion();

                // An empty result yields no elements and no inferred table, so an empty DataTable
                // is returned instead of null.
                if (ds.Tables.Count > 0)
                {                    
                    return ds.Tables[0];
                }
                return new DataTable();
                
            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open)
                    objCon.Close();
                throw new Exception(ex.Message);
            }
        }

        public string ejecutarsqlactualizar(string sql)
        {
            EventLog eventLog1 = new System.Diagnostics.EventLog();
            // Open sits outside the try, so a connection failure throws to the caller instead of
            // returning an ERROR string.
            objCon.Open();
            SqlTransaction myTrans = objCon.BeginTransaction("sqlsqlact");

            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Transaction = myTrans;
                myCommand.Connection = objCon;
                myCommand.CommandText = sql;
                // The whole text runs as one batch inside the transaction, so several statements
                // separated by semicolons commit or roll back together.
                myCommand.ExecuteNonQuery();
                

                myTrans.Commit();

                objCon.Close();
                return "OK";
            }

            catch (Exception e)
            {
                myTrans.Rollback();
                objCon.Close();


                eventLog1 = new System.Diagnostics.EventLog();
                // The BLOQUEOS source is registered in the Application log on first use; each
                // failure is then written there as a warning before the message is returned.
                if (!System.Diagnostics.EventLog.SourceExists("BLOQUEOS"))
                    System.Diagnostics.EventLog.CreateEventSource("BLOQUEOS", "Application");
                eventLog1.Source = "BLOQUEOS";                
                eventLog1.WriteEntry("BLOQUEOS" + e.Message + " BLOQUEOS Funcion ejecutarsqlactualizar" , EventLogEntryType.Warning);
                return "ERROR: " + e.Message;
                
            }
        }

        /// <summary>
        /// Starts a total inventory for one branch, office and warehouse in a single transaction.
        /// It reserves the next cod_inventario, checks that at least one article qualifies, inserts
        /// the header and detail lines, and marks process numproc FINALIZADO. top, sqlmas and
        /// orderby go into the SQL text as given: a TOP clause, extra AND conditions and an ORDER
        /// BY. The result is "OK|seq|rows", for example "OK|8|1250" for inventory 8 with 1250
        /// detail lines.
        /// </summary>
        public string ingresarinvnetariototal(string sucursal,string oficina,string bodega,string descripcion,string tipo,string usuario,string sqlmas,string orderby
            ,string top,string total,string numproc)
        {
            EventLog eventLog1 = new System.Diagnostics.EventLog();
            objCon.Open();
            SqlTransaction myTrans = objCon.BeginTransaction("sqlsqlact");
            
            try
            {
                //********************* OBTENGO EL SECUENCIAL DE CADA BODEGA PARA GRABARLO EN LA TABLA DE INVENTARIO******************
                string datef = System.DateTime.Now.ToString();
                string seq = "";
                // A second instance with its own connection, used for the preview query outside
                // this transaction.
                cls_conexion cls_con = new cls_conexion(this.SERVER, this.BDD, this.USER, this.PASSWORD);
                DataTable DTAux = new DataTable("maxfecha");
                // updlock and holdlock keep PV_INVENTARIO_TOTAL's range locked until commit, so
                // two starts cannot read the same MAX. With no rows ISNULL gives 0+1 = 1; with a
                // highest code of 7 the new code is 8.
                SqlCommand cmdSeq = new SqlCommand("SELECT ISNULL(MAX(cod_inventario),0)+1 cod,CONVERT(NVARCHAR,GETDATE(),111)+' '+CONVERT(NVARCHAR,GETDATE(),108)fecha FROM dbo.PV_INVENTARIO_TOTAL with(updlock,holdlock)", objCon, myTrans);
                new SqlDataAdapter(cmdSeq).Fill(DTAux);
                if (DTAux != null && DTAux.Rows.Count != 0)
                {
                    datef = DTAux.Rows[0][1].ToString();
                    seq = DTAux.Rows[0][0].ToString();
                }
                else
                {
                    // Closing the connection with the transaction still open ends it, and SQL
                    // Server rolls it back.
                    objCon.Close();
                    return "Error al Sacar Secuencial Inventario";
                }
                //****************SACO EL QUERY PARA OBTNER MOVIMINETOS DE UN PERIODO**********
                DTAux = cls_con.EjecturaSQL(" SELECT " + top + " " + seq + " cod_inventario,k.Sucursal,k.Oficina,k.idbodega, k.codigo_producto,k.Cantidad_Total existencias,0 ventas,0 devoluciones,0 digitado,0 diferencia,'INICIADO' estado,'NOPROCESADO' proceso,0 valor_diferencia FROM tbl_movinvent as k WITH(nolock)  " +
                " inner JOIN   (   " +
                " SELECT TOP 100 PERCENT ROW_NUMBER() OVER(PARTITION BY codigo_producto,idbodega  ORDER BY idbodega,codigo_producto,fecha_mov desc,NumeroSecuencialMovimiento desc)  AS 'Number',fecha_mov,codigo_producto,NumeroSecuencialMovimiento,idbodega " +
                "   FROM tbl_movinvent  GROUP  BY fecha_mov,codigo_producto,NumeroSecuencialMovimiento ,idbodega  ORDER BY codigo_producto,fecha_mov desc,NumeroSecuencialMovimiento DESC  )N   " +
                "  ON k.NumeroSecuencialMovimiento=n.NumeroSecuencialMovimiento AND NUMBER=1   " +
                "  INNER JOIN dbo.tbl_articulos art WITH(NOLOCK)  ON art.codigo=k.codigo_producto  " +
                "  WHERE k.idbodega='" + Comillas(bodega) + "' AND k.Oficina='" + Comillas(oficina) + "' AND k.Sucursal='" + Comillas(sucursal) + "'  and art.restringido_inventario='N' and art.es_virtual<>'S' " + sqlmas + "; ", "resp");

                // The preview runs the detail selection through cls_con, on another connection and
                // outside the transaction, only to check that rows exist. Its subquery numbers
                // each product's movements per warehouse, newest first by fecha_mov then
                // NumeroSecuencialMovimiento, and keeps Number 1. existencias is therefore the
                // Cantidad_Total of the latest movement.
                if (DTAux == null || DTAux.Rows.Count  == 0)
                {
                    objCon.Close();
                    return "Error No existe Información con estas opciones";
                }
                //**********QUERY PARA INGRESAR LA CABECERA DEL INVENTARIO GENERAL*********************
                string QUERYINSERTCABECERA = "INSERT INTO dbo.PV_INVENTARIO_TOTAL VALUES ( " + seq + ",'" + Comillas(sucursal) + "','" + Comillas(oficina) + "','" + Comillas(bodega) + "',getdate(),'" 
                    + Comillas(usuario) + "','INICIADO','"+Comillas(descripcion)+"',getdate(),getdate(),'" + Comillas(tipo) + "','NOPROCESADO','" + Comillas(total) + "', 1, -1 ); ";

                //**********QUERY PARA INGRESAR EL DETALLE DEL INVENTARIO GENERAL
                string QUERYINSERTDETALLE = "   INSERT INTO dbo.PV_INVENTARIO_TOTAL_DETALLE  SELECT " + top + " " + seq + " cod_inventario,k.Sucursal,k.Oficina,k.idbodega, k.codigo_producto,k.Cantidad_Total existencias,0 ventas,0 devoluciones,0 digitado,0 diferencia,'INICIADO' estado,'NOPROCESADO' proceso,0 valor_diferencia,art.es_psicotropico FROM tbl_movinvent as k WITH(nolock)  " +
                            " inner JOIN   (   " +
                            " SELECT TOP 100 PERCENT ROW_NUMBER() OVER(PARTITION BY codigo_producto,idbodega  ORDER BY idbodega,codigo_producto,fecha_mov desc,NumeroSecuencialMovimiento desc)  AS 'Number',fecha_mov,codigo_producto,NumeroSecuencialMovimiento,idbodega " +
                            "   FROM tbl_movinvent  GROUP  BY fecha_mov,codigo_producto,NumeroSecuencialMovimiento ,idbodega  ORDER BY codigo_producto,fecha_mov desc,NumeroSecuencialMovimiento DESC  )N   " +
                            "  ON k.NumeroSecuencialMovimiento=n.NumeroSecuencialMovimiento AND NUMBER=1   " +
                            "  INNER JOIN dbo.tbl_articulos art WITH(NOLOCK)  ON art.codigo=k.codigo_producto  " +
                            "  WHERE k.idbodega='" + Comillas(bodega) + "' AND k.Oficina='" + Comillas(oficina) + "' AND k.Sucursal='" + Comillas(sucursal) + "'  and art.restringido_inventario='N' and art.es_virtual<>'S' " + sqlmas + " " + orderby + " ; ";
                // The header goes in before the detail on the same command and transaction. Both
                // INSERTs supply no column list, so the header VALUES and the detail SELECT, which
                // adds es_psicotropico at the end, must follow the target tables' column order.
                SqlCommand myCommand = new SqlCommand();
                myCommand.Transaction = myTrans;
                myCommand.Connection = objCon;
                myCommand.CommandText = QUERYINSERTCABECERA;
                myCommand.ExecuteNonQuery();

                myCommand.CommandText = QUERYINSERTDETALLE;
                // affectsRows is the number of detail lines inserted, returned after the new code.
                int affectsRows = myCommand.ExecuteNonQuery();

                //SE EJECUTA EL UPDATE DEL ESTADO DEL PROCESO, YA QUE LA CREACION DEL DETALLE SE HIZO MANUALMENTE RESULTA MAS RAPIDO
                myCommand.CommandText = "update PV_INVENTARIO_PROCESO set estado='FINALIZADO' where id_proceso='" + Comillas(numproc) + "'";
                // The process row is marked in the same transaction, so header, detail and process
                // state commit or roll back together.
                myCommand.ExecuteNonQuery();

                myTrans.Commit();

                objCon.Close();
                return "OK|"+seq+"|" + affectsRows;
            }

            catch (Exception e)
            {
                myTrans.Rollback();
                objCon.Close();


                eventLog1 = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("BLOQUEOS"))
                    System.Diagnostics.EventLog.CreateEventSource("BLOQUEOS", "Application");
                eventLog1.Source = "BLOQUEOS";
                eventLog1.WriteEntry("BLOQUEOS" + e.Message + " BLOQUEOS Funcion ejecutarsqlactualizar", EventLogEntryType.Warning);
                return "ERROR: " + e.Message;
                
            }
        }

        /// <summary>
        /// Guarda el Bloqueo del item
        /// </summary>
        /// <param name="dttabla">datatable con las filas a grabar, su nombre es la tabla destino</param>
        /// <param name="nuevo">true si el bloqueo es nuevo y false si es actualizacion</param>
        /// <returns></returns>
        public String guardarbloqueo(DataTable dttabla,bool nuevo)
        {
            EventLog eventLog1 = new System.Diagnostics.EventLog();
            objCon.Open();
            SqlTransaction myTrans = objCon.BeginTransaction("sqlgrabarBlo");

            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Transaction = myTrans;
                myCommand.Connection = objCon;
                
                // Each row becomes its own statement built from every column of the table, so all
                // columns must exist under the same names in the target table.
                if (nuevo)
                {
                    foreach (DataRow dr in dttabla.Rows)
                    {
                        myCommand.CommandText = "insert into " + dttabla.TableName + " (";
                        string cols = "";
                        string values = "";
                        foreach (DataColumn dc in dttabla.Columns)
                        {
                            if (cols.Equals(""))
                                cols += dc.ColumnName;
                            else
                                cols += "," + dc.ColumnName;
                            //****valores*****
                            if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime"))
                            {
                                // String and DateTime columns are quoted through Comillas. Other
                                // types are written bare with a decimal comma turned into a point,
                                // so 12,5 becomes 12.5. An empty value such as DBNull becomes
                                // NULL.
                                if (values.Equals(""))
                                    values += "'" + Comillas(dr[dc.ColumnName]) + "'";
                                else
                                    values += ",'" + Comillas(dr[dc.ColumnName]) + "'";
                            }
                            else
                            {
                                if (values.Equals(""))
                                    values += dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.');
                                else
                                    values += "," + (dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.'));
                            }

                        }
                        // A row with codigo A1 and cantidad 3 in table T gives insert into T
                        // (codigo,cantidad) values ('A1',3).
                        myCommand.CommandText += cols + ") values (" + values + ")";

                        myCommand.ExecuteNonQuery();


                    }
                }
                else
                {

                    foreach (DataRow dr in dttabla.Rows)
                    {
                        // Every column, key columns included, is set to the row's current value,
                        // and the row is found by Sentewhere. dttabla.PrimaryKey must be set,
                        // because an empty key leaves nothing after where.
                        myCommand.CommandText = "update "+dttabla.TableName+" set ";
                        string cols = "";
                        string values = "";
                        foreach (DataColumn dc in dttabla.Columns)
                        {
                            //set values
                            if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime"))
                            {
                                values = "'" + Comillas(dr[dc.ColumnName]) + "'";
                            }
                            else
                            {
                                values = dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.');
                            }
                            //set columns
                            if (cols.Equals(""))
                                cols += dc.ColumnName + "=" + values;
                            else
                                cols += "," + dc.ColumnName + "=" + values;
                        }
                        myCommand.CommandText += cols + " where "+ Sentewhere(dttabla, dr);
                        // Rows run one by one inside the transaction; a failure on any row rolls
                        // back every earlier row of the same call.
                        myCommand.ExecuteNonQuery();
                    }
                }

                myTrans.Commit();

                objCon.Close();
                return "OK";
            }

            catch (Exception e)
            {
                myTrans.Rollback();
                objCon.Close();


                eventLog1 = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("BLOQUEOS"))
                    System.Diagnostics.EventLog.CreateEventSource("BLOQUEOS", "Application");
                eventLog1.Source = "BLOQUEOS";
                eventLog1.WriteEntry("BLOQUEOS" + e.Message + " BLOQUEOS Funcion guardarParamGen", EventLogEntryType.Warning);
                return "ERROR: " + e.Message;

            }
        }

        /// <summary>
        /// Writes several tables in one transaction. nuevos[i] chooses insert or update for the
        /// i-th table of the DataSet, and tables are written in the DataSet's order.
        /// </summary>
        public String guardarvariastablas(DataSet dstablas, bool[] nuevos)
        {
            EventLog eventLog1 = new System.Diagnostics.EventLog();
            objCon.Open();
            SqlTransaction myTrans = objCon.BeginTransaction("sqlgrabarBlo");

            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Transaction = myTrans;
                myCommand.Connection = objCon;
                int inx = 0;
                foreach (DataTable dttabla in dstablas.Tables)
                {
                    // Extra entries in nuevos are ignored; a shorter array throws
                    // IndexOutOfRangeException, which the catch turns into a rollback and an ERROR
                    // string.
                    bool nuevo = nuevos[inx++];
                    if (nuevo)
                    {
                        foreach (DataRow dr in dttabla.Rows)
                        {
                            myCommand.CommandText = "insert into " + dttabla.TableName + " (";
                            string cols = "";
                            string values = "";
                            foreach (DataColumn dc in dttabla.Columns)
                            {
                                // AutoIncrement columns are left out of both the column list and
                                // the values, so the database supplies their values on insert.
                                if (!dc.AutoIncrement)
                                {
                                    if (cols.Equals(""))
                                    {
                                        cols += dc.ColumnName;
                                    }
                                    else
                                    {
                                        cols += "," + dc.ColumnName;
                                    }
                                }
                                if (!dc.AutoIncrement)
                                {
                                    if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime"))
                                    {
                                        if (values.Equals(""))
                                        {
                                            values += "'" + Comillas(dr[dc.ColumnName]) + "'";
                                        }
                                        else
                                        {
                                            values += ",'" + Comillas(dr[dc.ColumnName]) + "'";
                                        }
                                    }
                                    else
                                    {
                                        if (values.Equals(""))
                                        {
                                            values += (dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.'));
                                        }
                                        else
                                        {
                                            values += "," + (dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.'));
                                        }
                                    }
                                }
                            }
                            myCommand.CommandText += cols + ") values (" + values + ")";

                            myCommand.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        foreach (DataRow dr in dttabla.Rows)
                        {
                            // Updates are built the same way as in guardarbloqueo: every column
                            // set, rows found through Sentewhere.
                            myCommand.CommandText = "update " + dttabla.TableName + " set ";
                            string cols = "";
                            string values = "";
                            foreach (DataColumn dc in dttabla.Columns)
                            {
                                //set values
                                if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime"))
                                {
                                    values = "'" + Comillas(dr[dc.ColumnName]) + "'";
                                }
                                else
                                {
                                    values = dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.');
                                }
                                //set columns
                                if (cols.Equals(""))
                                    cols += dc.ColumnName + "=" + values;
                                else
                                    cols += "," + dc.ColumnName + "=" + values;
                            }
                            myCommand.CommandText += cols + " where " + Sentewhere(dttabla, dr);
                            myCommand.ExecuteNonQuery();
                        }
                    }
                }

                myTrans.Commit();

                objCon.Close();
                return "OK";
            }

            catch (Exception e)
            {
                myTrans.Rollback();
                objCon.Close();


                eventLog1 = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("BLOQUEOS"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("BLOQUEOS", "Application");
                }
                eventLog1.Source = "BLOQUEOS";
                eventLog1.WriteEntry("BLOQUEOS" + e.Message + " BLOQUEOS Funcion guardarParamGen", EventLogEntryType.Warning);
                return "ERROR: " + e.Message;

            }
        }

        /// <summary>
        /// Updates every row of dttabla by its primary key in one transaction. When estado is true,
        /// a row whose estado column reads INACTIVO also sets RESTRINGIDO_INVENTARIO to 'N' on the
        /// articles joined through PLAN_ARTICULOS.
        /// </summary>
        public String actualizarplan(DataTable dttabla,bool estado)
        {
            EventLog eventLog1 = new System.Diagnostics.EventLog();
            objCon.Open();
            SqlTransaction myTrans = objCon.BeginTransaction("sqlgrabaract");

            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Transaction = myTrans;
                myCommand.Connection = objCon;

                
                    foreach (DataRow dr in dttabla.Rows)
                    {
                        myCommand.CommandText = "update " + dttabla.TableName + " set ";
                        string cols = "";
                        string values = "";
                        foreach (DataColumn dc in dttabla.Columns)
                        {
                            //set values
                            if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime"))
                            {
                                values = "'" + Comillas(dr[dc.ColumnName]) + "'";
                            }
                            else
                            {
                                values = dr[dc.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : dr[dc.ColumnName].ToString().Replace(',', '.');
                            }
                            //set columns
                            if (cols.Equals(""))
                                cols += dc.ColumnName + "=" + values;
                            else
                                cols += "," + dc.ColumnName + "=" + values;
                        }
                        myCommand.CommandText += cols + " where " + Sentewhere(dttabla, dr);
                        myCommand.ExecuteNonQuery();

                        //INACTIVA LA OPCION DE RESTRINGIDO INVENTARIO PARA QUE COBRE EN VENTAS
                        if (estado == true)
                        {
                            // The estado column is read only when the estado argument is true, so
                            // dttabla needs that column only in that case.
                            if (dr["estado"].ToString().Equals("INACTIVO"))
                            {
                                // The key condition from Sentewhere uses bare column names, so
                                // each must resolve unambiguously across tbl_articulos and
                                // PLAN_ARTICULOS in this join.
                                myCommand.CommandText = "UPDATE dbo.tbl_articulos SET RESTRINGIDO_INVENTARIO='N' FROM dbo.tbl_articulos a WITH(NOLOCK) INNER JOIN dbo.PLAN_ARTICULOS pa WITH(NOLOCK) ON a.codigo=pa.COD_ARTICULO where " + Sentewhere(dttabla, dr);
                                myCommand.ExecuteNonQuery();
                            }
                        }
                    }
               
                myTrans.Commit();

                objCon.Close();
                return "OK";
            }

            catch (Exception e)
            {
                myTrans.Rollback();
                objCon.Close();


                eventLog1 = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("BLOQUEOS"))
                    System.Diagnostics.EventLog.CreateEventSource("BLOQUEOS", "Application");
                eventLog1.Source = "BLOQUEOS";
                eventLog1.WriteEntry("BLOQUEOS" + e.Message + " BLOQUEOS Funcion guardarParamGen", EventLogEntryType.Warning);
                return "ERROR: " + e.Message;

            }
        }

        /// <summary>
        /// Joins column= value pairs with and, in dt.PrimaryKey order. A key (caja, solicitud)
        /// holding 3 and S1 gives caja= 3 and solicitud= 'S1'. With no primary key the result is an
        /// empty string.
        /// </summary>
        private string Sentewhere(DataTable dt, DataRow fila)
        {
            string where = "";
            foreach (DataColumn dc in dt.PrimaryKey)
            {
                if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime"))
                {
                    if (where.Equals(""))
                    {
                        where = dc.ColumnName + "= '" + Comillas(fila[dc.ColumnName]) + "'";
                    }
                    else
                    {
                        where += " and "+dc.ColumnName + "= '" + Comillas(fila[dc.ColumnName]) + "'";
                    }
                }
                else
                {
                    if (where.Equals(""))
                    {
                        where = dc.ColumnName + "= " + fila[dc.ColumnName];
                    }
                    else
                    {
                        where += " and " + dc.ColumnName + "= " + fila[dc.ColumnName];
                    }
                }
            }
            return where;
        }

        //**************************************************ACTUALIZAR CONTEO DE INVENTARIO ENVIADO DE DIGITACION FISICA
		//**************************************************EL PARAMETRO CONTEO YA VIENE SUMADO EN DIGITACION 
        public string actualizarinventariototal(string cod, DataTable dtarticulos,string estado,string conteo,string usuarioconteo, DataTable dtusuariosconteo)
        {
            EventLog eventLog1 = new System.Diagnostics.EventLog();
            objCon.Open();
            SqlTransaction myTrans = objCon.BeginTransaction("sqlgrabaract");

            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.Transaction = myTrans;
                myCommand.Connection = objCon;
                // The header's estado is replaced and its stored conteo is raised by one in SQL,
                // independent of the conteo argument.
                myCommand.CommandText = "UPDATE dbo.PV_INVENTARIO_TOTAL SET estado='" + Comillas(estado) + "',conteo=conteo+1 WHERE cod_inventario='" + Comillas(cod) + "'";
                myCommand.ExecuteNonQuery();

                // indiceUsuario walks dtusuariosconteo, and asignadosUsuario counts articles given
                // to the current user; when that count reaches the user's cantidad, the next user
                // takes over. With A (cantidad 2) and B (cantidad 3), the first two handed-out
                // recounts go to A and the next three to B. More recounts than the total of
                // cantidad make Rows[indiceUsuario] throw, which rolls back the whole call.
                int indiceUsuario = 0, asignadosUsuario = 0;
                foreach (DataRow dr in dtarticulos.Rows)
                {
                    // Every article's detail estado takes its reconteo value, whether or not it is
                    // recounted.
                    myCommand.CommandText = "UPDATE dbo.PV_INVENTARIO_TOTAL_DETALLE SET estado='" + Comillas(dr["reconteo"]) + "' WHERE codigo='" + Comillas(dr["codigo"]) + "' AND cod_inventario='" + Comillas(cod) + "'";
                    myCommand.ExecuteNonQuery();
                    // conteo is compared as text, so only exactly "1" takes this branch.
                    if (conteo.Equals("1"))
                    {
                        if (dr["reconteo"].ToString().Equals("RECONTEO"))
                        {
                            // An article marked RECONTEO first gets a count-2 copy of each of its
                            // existing user assignments; only when none were copied is it handed
                            // to the next user from dtusuariosconteo.
                            myCommand.CommandText = "INSERT PV_INVENTARIO_TOTAL_DETALLE_USUARIO SELECT cod_inventario,sucursal,  oficina,idbodega,codigo,usuario,2,0,GETDATE(),GETDATE(),'N' FROM dbo.PV_INVENTARIO_TOTAL_DETALLE_USUARIO with(nolock) WHERE cod_inventario='" + Comillas(cod) + "' AND sucursal='" + Comillas(dr["sucursal"]) + "' AND oficina='" + Comillas(dr["oficina"]) + "' AND idbodega='" + Comillas(dr["idbodega"]) + "' AND codigo='" + Comillas(dr["codigo"]) + "'";
                            if (myCommand.ExecuteNonQuery() == 0)
                            {
                                // With no users supplied, an article that had no assignment gets
                                // no count-2 line.
                                if (dtusuariosconteo.Rows.Count != 0)
                                {
                                    myCommand.CommandText = "INSERT PV_INVENTARIO_TOTAL_DETALLE_USUARIO SELECT cod_inventario,sucursal,  oficina,idbodega,codigo,'" + Comillas(dtusuariosconteo.Rows[indiceUsuario]["usuario"]) + "',2,0,GETDATE(),GETDATE(),'N' FROM dbo.PV_INVENTARIO_TOTAL_DETALLE with(nolock) WHERE cod_inventario='" + Comillas(cod) + "' AND sucursal='" + Comillas(dr["sucursal"]) + "' AND oficina='" + Comillas(dr["oficina"]) + "' AND idbodega='" + Comillas(dr["idbodega"]) + "' AND codigo='" + Comillas(dr["codigo"]) + "'";
                                    myCommand.ExecuteNonQuery();
                                    asignadosUsuario++;
                                    if (asignadosUsuario == Convert.ToInt16(dtusuariosconteo.Rows[indiceUsuario]["cantidad"]))
                                    {                                        
                                        indiceUsuario++;
                                        asignadosUsuario = 0;
                                    }
                                }                             
                            }
                        }
                    }
                    else
                    {
                        if (dr["reconteo"].ToString().Equals("RECONTEO"))
                        {
                            // In later counts each RECONTEO article goes to the next user in turn.
                            // The count is '<conteo>'+1, which SQL Server evaluates as a number,
                            // so conteo "2" writes 3. This branch does not check for an empty user
                            // table.
                            myCommand.CommandText = "INSERT PV_INVENTARIO_TOTAL_DETALLE_USUARIO SELECT cod_inventario,sucursal,  oficina,idbodega,codigo,'" + Comillas(dtusuariosconteo.Rows[indiceUsuario]["usuario"]) + "','" + Comillas(conteo) + "'+1,0,GETDATE(),GETDATE(),'N' FROM dbo.PV_INVENTARIO_TOTAL_DETALLE with(nolock) WHERE cod_inventario='" + Comillas(cod) + "' AND sucursal='" + Comillas(dr["sucursal"]) + "' AND oficina='" + Comillas(dr["oficina"]) + "' AND idbodega='" + Comillas(dr["idbodega"]) + "' AND codigo='" + Comillas(dr["codigo"]) + "'";

                            myCommand.ExecuteNonQuery();
                            asignadosUsuario++;
                            if (asignadosUsuario == Convert.ToInt16(dtusuariosconteo.Rows[indiceUsuario]["cantidad"]))
                            {
                                indiceUsuario++;
                                asignadosUsuario = 0;
                            }
                        }
                    }
                }



                myTrans.Commit();

                objCon.Close();
                return "OK";
            }

            catch (Exception e)
            {
                myTrans.Rollback();
                objCon.Close();


                eventLog1 = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("BLOQUEOS"))
                    System.Diagnostics.EventLog.CreateEventSource("BLOQUEOS", "Application");
                eventLog1.Source = "BLOQUEOS";
                eventLog1.WriteEntry("BLOQUEOS" + e.Message + " BLOQUEOS Funcion guardarParamGen", EventLogEntryType.Warning);
                return "ERROR: " + e.Message;

            }
        }
    }
}
