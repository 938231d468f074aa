/*
 * Handles log rows for CM_LOG. ObtenerEstrLog yields an empty table with the log's column layout
 * for callers to fill, and GrabarLog saves the first table of a data set inside one transaction.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;
using EasySoft.Util;

namespace LogicaDatos_PV
{
    public class LD_LOGS : ADGenerico
    {

        public LD_LOGS(string App, string BDD) : base(App, BDD) { }

        public DataTable ObtenerEstrLog()
        {
            DataTable dt = new DataTable("CM_LOG");
            try
            {
                string _cmdSelectCMLog = "";
                // TOP 0 returns no rows, only the columns. On any error the table is returned as
                // created, without them.
                _cmdSelectCMLog = "SELECT TOP 0 * FROM CM_LOG with (nolock)";
                this.ComandoSelect = this.CrearComando(_cmdSelectCMLog, CommandType.Text);
                this.Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                return dt;
            }
        }

        public bool GrabarLog(DataSet dsCMLog)
        {
            IDbTransaction transaccion = this.CrearTransaccion();
            try
            {
                // Tabla CM_LOG
                DataTable tmpCM_LOG = dsCMLog.Tables[0].Copy();
                // Only Tables[0] is saved, and a copy of it is what goes to Grabar.
                this.Grabar(tmpCM_LOG);

                transaccion.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Undoes the partial save, then rethrows wrapped in EasyExcepcion with the
                // original as inner exception.
                if (transaccion != null)
                    transaccion.Rollback();
                throw new EasyExcepcion("Error al Guardar Log Impresión", e);
            }
            finally
            {
                if (transaccion != null)
                {
                    // Runs on both success and failure, so the transaction's connection is closed
                    // either way.
                    if (transaccion.Connection != null)
                        transaccion.Connection.Close();
                    transaccion = null;
                }
            }

        }


    }
}
