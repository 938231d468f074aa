/*
 * Builds a SQL Server connection string from server, database, user and password values, then runs
 * queries over one shared connection and returns the results as DataTable objects. One path
 * appends a FOR XML clause to the query and reads the returned XML into a DataSet. The other fills
 * a table through a data adapter. Both open the shared connection only if it is closed, close it
 * after reading, and on failure close it and throw a new exception carrying only the original
 * message.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System;

namespace FormasPago
{
    public class clsConexion
    {
        SqlConnection objCon = null;
        SqlCommand objComand = null;
        /// <summary>
        /// The constructor replaces each @-marker with its argument, and Replace swaps every
        /// occurrence of that marker.
        /// </summary>
        private string strConexion = "Data Source=@SERVER;Initial Catalog=@BDD;User ID=@USER;Password=@PASSWORD";
        public clsConexion(string SERVER, string BDD, string USER, string PASSWORD)
        {
            strConexion = strConexion.Replace("@SERVER", SERVER);
            strConexion = strConexion.Replace("@BDD", BDD);
            strConexion = strConexion.Replace("@USER", USER);
            strConexion = strConexion.Replace("@PASSWORD", PASSWORD);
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
                MessageBox.Show("Error al Abrir la Conexion", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cerrarConexion()
        {
            objCon.Close();
        }
        public DataTable EjecturaSQL(string SQLQUERY)
        {
            try
            {
                // The server returns each row as a dtResultado element under an XML root, and
                // ReadXml infers a table from them. For example, "SELECT Id FROM T" becomes
                // "SELECT Id FROM T FOR XML PATH('dtResultado'), ROOT('XML') ".
                string QRY = SQLQUERY + " FOR XML PATH('dtResultado'), ROOT('XML') ";
                objComand = new SqlCommand(QRY, objCon);
                // iniciarConexion shows a message box instead of throwing when Open fails, so the
                // error reaches the catch below only when the command runs.
                if (objCon.State == ConnectionState.Closed)
                    iniciarConexion();
                var Lector = objComand.ExecuteXmlReader();
                var ds = new DataSet();
                ds.ReadXml(Lector);
                // When the XML produces no table, an empty DataTable is returned rather than null.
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
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open)
                    objCon.Close();
                // Only the message is kept, so the original exception type and stack trace do not
                // reach the caller.
                throw new Exception(ex.Message);
            }

        }
        public DataTable EjecutarConsulta(string sql)
        {
            try
            {
                objComand = new SqlCommand(sql, objCon);
                if (objCon.State == ConnectionState.Closed)
                    iniciarConexion();
                DataTable retorno = new DataTable();
                SqlDataAdapter adaptador = new SqlDataAdapter(objComand);
                adaptador.Fill(retorno);
                if (retorno != null)
                {
                    // The result gets this table name whatever query was run.
                    retorno.TableName = "TBL_PRECIOS_SUCURSALES";
                    cerrarConexion();
                    return retorno;
                }
                else
                {
                    cerrarConexion();
                    return new DataTable("TBL_PRECIOS_SUCURSALES");
                }

            }
            catch (Exception ex)
            {
                if (objCon.State == ConnectionState.Open)
                    objCon.Close();
                throw new Exception(ex.Message);
            }
        }
    }
}
