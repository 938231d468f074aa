/*
 * Reads electronic prescription data through facturaPV. It returns the active RECETA keys, the
 * header for an invoice, detail lines joined to their header, and empty tables that carry the
 * header and detail column layouts.
 */
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_RecetasElectronicas
    {
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_RecetasElectronicas(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable Obtener_ClaveRecetaElectronica()
        {
            return facturaPV.EjecutarConsulta("select * from PV_PAR_ClaveRecetaElectronica where cre_estado='Activo'  and cre_tipo='RECETA'");
        }

        public DataTable Obtener_RecetaElectronicaCab(string serie_facturaOriginal)
        {
            return facturaPV.EjecutarConsulta("select * from pv_recetaelectronica_cab where serie_factura='" + Escapar(serie_facturaOriginal) + "'");
        }

        public DataTable Obtener_SchemaRecetaElectronicaCab()
        {
            // TOP 0 returns no rows but keeps the columns, giving a DataTable whose schema matches
            // the table so new rows can be built against it.
            return facturaPV.EjecutarConsulta("select top 0 * from PV_RecetaElectronica_Cab");
        }

        public DataTable Obtener_SchemaRecetaElectronicaDet()
        {
            return facturaPV.EjecutarConsulta("select top 0 * from PV_RecetaElectronica_Det");
        }

        public DataTable Obtener_RecetaElectronicaFactura(string factura)
        {
            // Header and detail are joined on serie_factura; DISTINCT drops identical rows the
            // join may repeat.
            string sql = "SELECT DISTINCT red.SERIE_FACTURA,rec.num_receta, red.principio, red.CODIGO_PRODUCTO,red.cantidad_facturada,red.valor,rec.estado_receta,rec.fecha_factura, rec.cre_id  FROM dbo.PV_RecetaElectronica_CAB rec INNER JOIN dbo.PV_RecetaElectronica_DET red ON rec.serie_factura=red.serie_factura  where red.serie_factura='" + Escapar(factura) + "'";

            return facturaPV.EjecutarConsulta(sql);
        }
    }
}
