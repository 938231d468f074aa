/*
 * Reads a client's cupo rows from two tables by client id, building each query as SQL text with
 * the escaped id and running it through the facturaPV proxy, which returns a DataTable.
 */
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_Clientes
    {
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_Clientes(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null and concatenates as empty.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable Obtener_ClientesCuposCompania(string idcliente)
        {
            return facturaPV.EjecutarConsulta("SELECT * FROM dbo.tbl_clientes_cupos_compania WITH(NOLOCK) WHERE id_cliente='" + Escapar(idcliente) + "'");
        }


        public DataTable Obtener_ClientesCuposTotales(string idcliente)
        {
            return facturaPV.EjecutarConsulta("SELECT * FROM  dbo.tbl_clientes_cupos_totales WITH(NOLOCK) WHERE id_cliente='" + Escapar(idcliente) + "'");
        }
    }
}
