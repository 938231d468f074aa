/*
 * Reads reference data and the current date, mostly through the facturaPV proxy. The data covers
 * active cause types, an office's code, configuration rows from tbl_tablas and the EasyFacturas
 * Tablas table, and a branch. Obtener_Sucursal instead runs its query on a SOAP client of its own.
 */
using System;
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_General
    {
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_General(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable Obtener_TipoCausa()
        {
            string strSQL;

            // Only active causes linked to a movement of type 'D' are returned, sorted by
            // description.
            strSQL = "SELECT c.* FROM dbo.tbl_tipocausa c WITH(NOLOCK) INNER JOIN dbo.tbl_tipomovcausa m WITH(NOLOCK) " +
                     "ON c.TIPO_CAUSA = m.TIPO_CAUSA WHERE c.estado='ACTIVO' AND m.TIPO_MOV='D' ORDER BY c.DESCRIPCION";
            return facturaPV.LN_GENERAL_EjecutarSQL(strSQL, "tbl_tipocausa");
        }

        public DateTime Obtener_Fecha()
        {
            // The date comes from the proxy's ObtenerFecha, not from the local clock.
            return facturaPV.ObtenerFecha();
        }

        public DataTable Obtener_OficinaNovartis(string oficina)
        {
            return facturaPV.LN_GENERAL_EjecutarSQL("select oficina,codigonovartis FROM dbo.Oficina WITH(NOLOCK) where oficina = '" + Escapar(oficina) + "'", "oficina");

        }

        public DataTable Obtener_EasyGestionTblTablas()
        {
            // Only NUM_IMP rows for the two listed cx_argumento values are read.
            string sql = "select * from tbl_tablas with(nolock) where id_tabla='NUM_IMP' and cx_argumento in ('NOTAS CREDITO','DEVOLUCION GARANTIA') ";
            return facturaPV.EjecutarConsulta(sql);
        }

        public DataTable Obtener_EasyFacturasTblTablas()
        {
            return facturaPV.LN_GENERAL_EjecutarSQL("SELECT * FROM EasyFacturas_Data.dbo.Tablas WITH(NOLOCK) WHERE IDTabla='IP_MATRIZ'", "Tablas");


        }

        public DataTable Obtener_Sucursal(string sucursal)
        {

            string sql = "select * from sucursal (nolock) where sucursal = '"+Escapar(sucursal)+"'";
            // A new ws_pventaSoapClient built with its parameterless constructor runs this query,
            // so the location and connection passed to this class's constructor are not used here.
            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().EjecutarConsultaNombreTabla(sql, "sucursal");
        }
    }

}
