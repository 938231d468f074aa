/*
 * Saves every table of a data set in one transaction and then sets the num_trans_DineroE counter
 * in tbl_Ambiente_Secuenciales to one past the last saved NumeroDocumento. Also reads a named
 * counter's current value and an empty C_MOVIMIENTOS schema. All database work goes through the
 * inherited ComandoSelect, ComandoUpdate, Recuperar, Grabar and EjecutarNoQuery.
 */
using System;
using System.Data;
using System.Diagnostics;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    public class LD_DineroElectronico: ADGenerico
	{
        
        public LD_DineroElectronico(string aplicacion, string basedatos) :  base(aplicacion,basedatos) 
        {
        
        }
       
        /// <summary>
        /// secuencia_ds is overwritten with each table's first-row NumeroDocumento, so the last
        /// table sets the counter: 120 there makes secuencia 121. An empty table throws at Rows[0]
        /// and everything rolls back; an empty data set leaves 0 and sets 1. Returns "OK" or the
        /// exception message.
        /// </summary>
        public string GrabarDataSetDE(DataSet ds)
        {
            System.Data.IDbTransaction trans = CrearTransaccion();
            long secuencia_ds = 0;
            try
            {
                foreach (DataTable dt in ds.Tables)
                {
                    Grabar(dt);
                    secuencia_ds = Convert.ToInt64(dt.Rows[0]["NumeroDocumento"]);
                }
                
                string strSql;
               
                strSql = " update [EasyGestionEmpresarial].[dbo].[tbl_Ambiente_Secuenciales] set secuencia = " + secuencia_ds + " + 1  where nombre_secuencia='num_trans_DineroE'; ";
                ComandoUpdate = CrearComando(strSql, CommandType.Text);
                EjecutarNoQuery(ComandoUpdate);
                
                
                trans.Commit();
                return "OK";
                

            }
            catch (Exception e)
            {
                if (trans != null) trans.Rollback();
                
                return e.Message;
            }

        }
        /// <summary>
        /// Returns the named counter's secuencia, or -1 after writing an error entry under the
        /// PUNTOVENTA source in the Application log, which is registered first if missing; the
        /// value goes through Convert.ToInt32, so one outside the Int32 range throws, and nothing
        /// here catches it.
        /// </summary>
        public long obtenerSecuencial(string nombre_secuencia)
       {
           EventLog eventLog1 = new EventLog();
           if (!EventLog.SourceExists("PUNTOVENTA"))
               EventLog.CreateEventSource("PUNTOVENTA", "Application");
           eventLog1.Source = "PUNTOVENTA";
             string strSql = "select * from [EasyGestionEmpresarial].[dbo].[tbl_Ambiente_Secuenciales] with (nolock) where nombre_secuencia='"+ (nombre_secuencia == null ? null : nombre_secuencia.Replace("'", "''")) +"'";
             
             DataTable dt = new DataTable("tbl_Ambiente_Secuenciales");
             ComandoSelect = CrearComando(strSql, CommandType.Text);
             Recuperar(dt);
             if (dt.Rows.Count > 0)
             {
                 return Convert.ToInt32(dt.Rows[0]["secuencia"]);
             }
             else
             {
                 eventLog1.WriteEntry("No existe secuencial de aplicacion creado. \n SQL: " + strSql, EventLogEntryType.Error);
                 return -1;

             }
       }
        
         /// <summary>
         /// top 0 reads no rows, so the result holds only the C_MOVIMIENTOS columns.
         /// </summary>
         public DataTable obtenerEsquemaC_Movimientos()
        {
            string strSql = "select top 0 * from [EasyPagos].dbo.[C_MOVIMIENTOS] ";
            DataTable dt = new DataTable("C_MOVIMIENTOS");
            ComandoSelect = CrearComando(strSql, CommandType.Text);
            Recuperar(dt);
            return dt;

        }
         public string grabarTransaccionDE(DataTable dtC_Movimientos)
         {
             return "";
         }

    }
}
