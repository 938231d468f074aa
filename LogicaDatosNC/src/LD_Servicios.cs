/*
 * Reads service guarantees by number and returns empty tables with the columns of the rental
 * movements and EasyPagos c_movimientos tables, all through facturaPV.
 */
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_Servicios
    {
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_Servicios(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable Obtener_GarantiasServicos(string numFactura)
        {
            // The numFactura argument is matched against numero_garantia.
            return facturaPV.EjecutarConsulta("SELECT * FROM dbo.PV_GARANTIAS_SERVICIOS with(nolock) WHERE numero_garantia='" + Escapar(numFactura) + "'");
        }

        public DataTable Obtener_SchemaMovimientosAlquiler()
        {
            return facturaPV.EjecutarConsulta("select top(0) * from PV_MOVIMIENTOS_ALQUILER with (nolock)");
        }

        public DataTable Obtener_SchemaC_Movimientos()
        {
            // The two-dot name resolves the table in the default schema of the EasyPagos database;
            // TOP(0) yields the columns with no rows.
            return facturaPV.EjecutarConsulta("select top(0) * FROM EasyPagos..c_movimientos with (nolock)");
        }
    }
}
