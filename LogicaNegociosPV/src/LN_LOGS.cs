using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Change log of documents: compares a table before and after a change and keeps, in CM_LOG, one
    /// row for each value that changed.
    /// </summary>
    public class LN_LOGS
    {
        /// <summary>
        /// dsLogs holds the table as it was (first) and as it is now (second), row by row. The log rows
        /// follow CM_LOG's column order: date, time, application, transaction, user, station,
        /// description, node. Returns "OK", or the error's text.
        /// </summary>
        public string compararCampos(DataSet dsLogs, string Usuario, string estacionID, string Tipo, string numFactura, string Oficina, string Sucursal, string TipoDoc)
        {
            try
            {
                LD_LOGS datos = new LD_LOGS("PUNTOVENTA", "CONPVEASY");
                DataTable inicial = dsLogs.Tables[0];
                DataTable modificada = dsLogs.Tables[1];
                DataTable log = datos.ObtenerEstrLog();
                DateTime ahora = DateTime.Now;
                for (int i = 0; i < inicial.Rows.Count && i < modificada.Rows.Count; i++)
                {
                    foreach (DataColumn columna in inicial.Columns)
                    {
                        if (!modificada.Columns.Contains(columna.ColumnName))
                            continue;
                        string antes = inicial.Rows[i][columna].ToString();
                        string despues = modificada.Rows[i][columna.ColumnName].ToString();
                        if (antes == despues)
                            continue;
                        DataRow fila = log.NewRow();
                        fila[0] = ahora.ToString("yyyy/MM/dd");
                        fila[1] = ahora.ToString("HH:mm:ss");
                        fila[2] = "PUNTOVENTA";
                        fila[3] = Tipo;
                        fila[4] = Usuario;
                        fila[5] = estacionID;
                        fila[6] = TipoDoc + " " + numFactura + " " + columna.ColumnName + ": " + antes + " -> " + despues;
                        fila[7] = Sucursal + Oficina;
                        log.Rows.Add(fila);
                    }
                }
                if (log.Rows.Count > 0)
                {
                    DataSet dsCMLog = new DataSet();
                    dsCMLog.Tables.Add(log);
                    datos.GrabarLog(dsCMLog);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
