/*
 * Runs SQL Server work through one SqlConnection whose connection string is filled in from the
 * server, database, user and password given to the constructor. EjecturaSQL fills a DataTable from
 * a query. guardarvariastablas writes the rows of several DataTables as INSERT or UPDATE text
 * inside one transaction. It turns each value into a SQL literal through valorSql and builds the
 * WHERE of each update from the table's primary key through Sentewhere. Every public call opens
 * and closes the same connection object, so calls on one instance must not overlap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Diagnostics;


namespace LogicaDatos_PV
{
    public  class cls_conexion
    {
        String SERVER;
        String BDD;
        String USER;
        String PASSWORD;

        EventLog objLog = null;
        SqlConnection objCon = null;
        SqlCommand objComand = null;

        /// <summary>
        /// The four @ placeholders are swapped for the constructor's arguments by plain text
        /// replacement; nothing else in the template changes.
        /// </summary>
        String strConexion = "Data Source=@SERVER;Initial Catalog=@BDD;User ID=@USER;Password=@PASSWORD";

        public cls_conexion(String SERVER, String BDD,String USER, String PASSWORD)
        {
            this.SERVER = SERVER;
            this.BDD = BDD;
            this.USER = USER;
            this.PASSWORD = PASSWORD;

            strConexion = strConexion.Replace("@SERVER", SERVER);
            strConexion = strConexion.Replace("@BDD", BDD);
            strConexion = strConexion.Replace("@USER", USER);
            strConexion = strConexion.Replace("@PASSWORD", PASSWORD);


            // This single connection is created once and shared by every method of the instance;
            // the methods open it and close it again on each call.
            objCon = new SqlConnection(strConexion);
        }


        private void iniciarConexion()
        {
            try
            {
                objCon.Open();
            }
            catch (Exception)
            {
            }
        }

        private void cerrarConexion()
        {
            objCon.Close();
        }

        /// <summary>
        /// Returns a DataTable named after tabla holding every row of the query. The connection is
        /// opened only for the Fill and is closed before returning.
        /// </summary>
        public DataTable EjecturaSQL(String SQLQUERY,String tabla)
        {
            try
            {
                DataTable dt = new DataTable(tabla);

                SqlDataAdapter sda = new SqlDataAdapter(SQLQUERY, objCon);

                objCon.Open();

                sda.Fill(dt);

                objCon.Close();

                return dt;
            }
            catch (Exception ex)
            {
                // Closes the shared connection if the failure left it open, so the next call can
                // open it again. The caller then gets a plain Exception that carries only the
                // original message.
                if (objCon.State == ConnectionState.Open)
                    objCon.Close();
                 throw new Exception( ex.Message);
            }
        }

        public string guardarvariastablas(DataSet dstablas, bool[] nuevos)
        {
            // The open and BeginTransaction calls sit outside the try, so a failure here reaches
            // the caller as an exception and not as an "ERROR: " string.
            objCon.Open();
            SqlTransaction objTransaction = objCon.BeginTransaction("sqlgrabarBlo");
           
            try
            {
               
                // One command, bound to the transaction, is reused for every statement; only its
                // CommandText changes per row.
                SqlCommand comando = new SqlCommand();
               
                int i = 0; // indice de los nuevos
                comando.Transaction = objTransaction;
                comando.Connection = objCon;
               
                foreach (DataTable tabla in dstablas.Tables)
                {
                    // nuevos is read in step with dstablas.Tables: flag 0 belongs to the first
                    // table, and so on. True inserts every row of that table and false updates
                    // every row. Fewer flags than tables throws inside the try, so the whole batch
                    // is rolled back.
                    bool nuevo = nuevos[i];
                    i++;

                    if (nuevo)
                    {
                       

                        foreach (DataRow fila in tabla.Rows)
                        {

                            comando.CommandText = "insert into " + tabla.TableName + " (";
                            String campos = "";
                            String valores = "";

                            foreach (DataColumn column in tabla.Columns)
                            {

                                // Auto-increment columns are left out of both the column list and
                                // the value list, so the database supplies those values.
                                if (!column.AutoIncrement)
                                {
                                    if (campos.Equals(""))
                                        campos = campos + column.ColumnName;
                                    else
                                        campos = campos + "," + column.ColumnName;

                                    if (!column.AutoIncrement)
                                        if (column.DataType.Name.Equals("String") || column.DataType.Name.Equals("DateTime") || column.DataType.Name.Equals("Boolean"))
                                        {
                                            if (valores.Equals(""))
                                                valores = valores + valorSql(column, fila[column.ColumnName]);
                                            else
                                                valores = valores + "," + valorSql(column, fila[column.ColumnName]);

                                        }
                                        else
                                        {
                                            // Non-text values go in as their ToString text, with
                                            // commas turned into dots so a decimal written with a
                                            // comma becomes valid SQL, e.g. 12,5 becomes 12.5.
                                            // DBNull gives empty text, which is written as NULL.
                                            if (valores.Equals(""))
                                                valores = valores + (fila[column.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : fila[column.ColumnName].ToString().Replace(',', '.'));
                                            else
                                                valores = valores + "," + (fila[column.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : fila[column.ColumnName].ToString().Replace(',', '.'));
                                        }

                                }
                            }

                            comando.CommandText = comando.CommandText + campos + ") values (" + valores + ")";

                            comando.ExecuteNonQuery();

                        }
                    }
                    else
                    {
                       
                        foreach (DataRow fila in tabla.Rows)
                        {


                            // Every non-auto-increment column is set to the row's current value,
                            // key columns included; the row to change is chosen by the WHERE added
                            // below.
                            comando.CommandText = "update " + tabla.TableName + " set ";
                            String campos = "";
                            String valor = "";
                            foreach (DataColumn column in tabla.Columns)
                            {
                                if (column.AutoIncrement)
                                    continue;
                                if (column.DataType.Name.Equals("String") || column.DataType.Name.Equals("DateTime") || column.DataType.Name.Equals("Boolean"))
                                {
                                    valor = valorSql(column, fila[column.ColumnName]);
                                }
                                else
                                {
                                    valor = (fila[column.ColumnName].ToString().Replace(',', '.').Trim().Equals("") ? "NULL" : fila[column.ColumnName].ToString().Replace(',', '.'));
                                }

                                if (campos.Equals(""))
                                    campos = campos + column.ColumnName + "=" + valor;
                                else
                                    campos = campos + "," + column.ColumnName + "=" + valor;
                            }

                            // The WHERE comes from the table's PrimaryKey. A table without one
                            // gives an empty condition, so the statement ends in " where ", fails,
                            // and rolls back everything written so far.
                            comando.CommandText = comando.CommandText + campos + " where " + Sentewhere(tabla, fila);
                            comando.ExecuteNonQuery();

                        }
                    }
                }

                // The commit happens only after every row of every table has been executed, so the
                // caller gets either all changes or none.
                objTransaction.Commit();
                objCon.Close();
                return "OK";
            }
            catch (Exception ex)
            {
                objTransaction.Rollback();
                objCon.Close();
                return "ERROR: " + ex.Message;
            }
        }
        /// <summary>
        /// Formats one value as a SQL literal. Null values of non-text columns become NULL.
        /// DateTime values are quoted with milliseconds in invariant culture. Booleans become 1 or
        /// 0. Anything else is quoted with inner single quotes doubled, e.g. d'agua becomes
        /// 'd''agua'.
        /// </summary>
        private string valorSql(DataColumn column, object valor)
        {
            // A DBNull in a String column passes this test and ends below as the empty literal '',
            // not NULL.
            if ((valor == null || valor == DBNull.Value) && !column.DataType.Name.Equals("String"))
                return "NULL";
            if (valor is DateTime)
                return "'" + ((DateTime)valor).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            if (valor is bool)
                return (bool)valor ? "1" : "0";
            return "'" + valor.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Joins one "column= value" condition per primary-key column with " and ", e.g. keys
        /// sucursal 3 and oficina "A1" give "sucursal= 3 and oficina= 'A1'". No key columns return
        /// an empty string.
        /// </summary>
        private string Sentewhere(DataTable dt, DataRow fila)
        {
            string sentencia = "";
            foreach (DataColumn dc in dt.PrimaryKey)
            {

                if (dc.DataType.Name.Equals("String") || dc.DataType.Name.Equals("DateTime")) 
                {
                    if (sentencia.Equals(""))
                        sentencia = sentencia + dc.ColumnName + "= " + valorSql(dc, fila[dc.ColumnName]);
                    else
                        sentencia = sentencia + " and " + dc.ColumnName + "= " + valorSql(dc, fila[dc.ColumnName]);


                }
                else 
                {
                    // Non-text keys go in as their raw ToString text, without the comma-to-dot
                    // change used for inserted values.
                    if (sentencia.Equals(""))
                        sentencia = sentencia + dc.ColumnName + "= " + fila[dc.ColumnName].ToString();
                    else
                        sentencia = sentencia + " and " + dc.ColumnName + "= " + fila[dc.ColumnName].ToString();
                }
            }

            return sentencia;
        }
    }
}
