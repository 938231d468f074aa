using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace Bodega.LogicaNegocios
{
    /// <summary>
    /// The warehouse's general queries, on its WMS database (locations): ("PLBODEGA","CONEXIONBDDTRA").
    /// </summary>
    public class LN_GENERAL
    {
        internal static ADGenerico Wms()
        {
            return new ADGenerico("PLBODEGA", "CONEXIONBDDTRA");
        }

        internal static DataTable Consultar(ADGenerico datos, string tabla, string sql)
        {
            DataTable dt = new DataTable(tabla);
            datos.ComandoSelect = datos.CrearComando(sql, CommandType.Text);
            datos.Recuperar(dt);
            return dt;
        }

        /// <summary>"select TOP * from tabla (nolock) where Where", the shape of the Obtener* queries.</summary>
        internal static DataTable Obtener(ADGenerico datos, string tabla, string TOP, string Where)
        {
            string sql = "select " + TOP + " * from " + tabla + " (nolock) ";
            if (!Where.Equals(""))
                sql = sql + "Where " + Where;
            return Consultar(datos, tabla, sql);
        }

        /// <summary>The server's date and time.</summary>
        public DateTime FechaServer()
        {
            return Convert.ToDateTime(Consultar(Wms(), "Fecha", "SELECT GETDATE()").Rows[0][0]);
        }

        public DataTable EjecutarConsulta(string sql)
        {
            return Consultar(Wms(), "tbl_Consulta", sql);
        }
    }
}
