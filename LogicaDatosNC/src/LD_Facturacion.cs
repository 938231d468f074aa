/*
 * Looks up invoice headers, inventory movement headers, invoice totals and article descriptions by
 * building SQL strings and running them through the facturaPV proxy. Most lookups query a table
 * first. When it returns no rows, they repeat the same query against the table of the same name
 * with the suffix _1 and return whichever result came last. String arguments pass through Escapar
 * before being placed in quoted literals. The SacarFacturaCab pair differ only in which of the two
 * tables their SQL targets, and both hand the query to the proxy's own SacarFacturaCab.
 */
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_Facturacion
    {
        /// <summary>
        /// Proxy created in the constructor; every query in the class goes through it.
        /// </summary>
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_Facturacion(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable Obtener_FacturacionVentas(string sucursal, string oficina, string usuario)
        {
            return facturaPV.EjecutarConsulta(" SELECT * FROM dbo.PV_FACTURACIONVENTAS WITH (NOLOCK) " +
                                              " WHERE Sucursal='" + Escapar(sucursal) + "' AND Oficina='" + Escapar(oficina) + "' AND UserId='" + Escapar(usuario) + "'");
        }

        public DataTable Obtener_MaestroFact(string serie_factura)
        {
            // The initial empty table is replaced by the query result, and the _1 table is tried
            // only when the first has no rows, so an invoice present in both returns only the
            // first table's rows.
            DataTable dt = new DataTable();
            string sSQL = "select * from tbl_maestrofact where serie_factura='" + Escapar(serie_factura) + "'";
            dt = facturaPV.EjecutarConsulta(sSQL);
            if (dt.Rows.Count == 0)
            {
                sSQL = "select * from tbl_maestrofact_1 where serie_factura='" + Escapar(serie_factura) + "'";
                dt = facturaPV.EjecutarConsulta(sSQL);
            }
            return dt;
        }

        public DataTable Obtener_MaestroMovinvent(string serie_factura)
        {
            DataTable dt = new DataTable();
            string sSQL = "select * from tbl_maestromovinvent where serie_factura='" + Escapar(serie_factura) + "'";
            dt = facturaPV.EjecutarConsulta(sSQL);
            if (dt.Rows.Count == 0)
            {
                sSQL = "select * from tbl_maestromovinvent_1 where serie_factura='" + Escapar(serie_factura) + "'";
                dt = facturaPV.EjecutarConsulta(sSQL);
            }
            return dt;
        }

        public DataTable Obtener_MaestroFactEstatus(string tipoDocumento)
        {
            DataTable dtFacturaCab = new DataTable();

            string strSQL = " SELECT * FROM dbo.tbl_maestrofact WITH(NOLOCK) ";
            // Selects active rows (estatus 'A') of the given document type whose Serie_Factura is
            // empty, with the same _1 fallback; LN_GENERAL_EjecutarSQL also receives the name
            // given to the result table.
            strSQL = strSQL + "       WHERE estatus='A' AND tipo_documento='" + Escapar(tipoDocumento) + "' AND Serie_Factura=''";
            dtFacturaCab = facturaPV.LN_GENERAL_EjecutarSQL(strSQL, "tbl_maestrofact");
            if (dtFacturaCab.Rows.Count == 0)
            {
                strSQL = " SELECT * FROM dbo.tbl_maestrofact_1 WITH(NOLOCK) ";
                strSQL = strSQL + "       WHERE estatus='A' AND tipo_documento='" + Escapar(tipoDocumento) + "' AND Serie_Factura=''";
                dtFacturaCab = facturaPV.LN_GENERAL_EjecutarSQL(strSQL, "tbl_maestrofact");
            }
            return dtFacturaCab;
        }

        public DataTable SacarFacturaCab(string tipoDocumento, string serie_factura)
        {
            string strSQL = " SELECT * FROM dbo.tbl_maestrofact WITH(NOLOCK) ";
            strSQL = strSQL + "       WHERE estatus='A' AND tipo_documento='" + Escapar(tipoDocumento) + "' AND Serie_Factura='" + Escapar(serie_factura) + "'";

            // The raw, unescaped series and type go to the proxy alongside the SQL that already
            // holds their escaped forms.
            return facturaPV.SacarFacturaCab(serie_factura, tipoDocumento, strSQL);
        }

        /// <summary>
        /// Same as SacarFacturaCab but reads only tbl_maestrofact_1, with no fallback to
        /// tbl_maestrofact.
        /// </summary>
        public DataTable SacarFacturaCabHistorico(string tipoDocumento, string serie_factura)
        {
            string strSQL = " SELECT * FROM dbo.tbl_maestrofact_1 WITH(NOLOCK) ";
            strSQL = strSQL + "       WHERE estatus='A' AND tipo_documento='" + Escapar(tipoDocumento) + "' AND Serie_Factura='" + Escapar(serie_factura) + "'";

            return facturaPV.SacarFacturaCab(serie_factura, tipoDocumento, strSQL);
        }

        public DataTable SacarTotalesFactura(string serie_factura)
        {
            DataTable dtTotalFactura = new DataTable();
            // Subtracts from the master invoice's totals the sums over every row whose
            // NombreTransporte equals this series; LEFT JOIN plus ISNULL keeps the master totals
            // when no such rows exist. Example: a subtotal of 100 with linked rows of 30 and 20
            // gives total12 50, and with no linked rows total12 stays 100.
            string strSQL = "SELECT (M.subtotal-ISNULL(SUM(D.subtotal),0)) AS total12, " +
                             " (M.totalfactura-ISNULL(SUM(D.totalfactura),0)) AS totalfactura, (M.subtotal_noiva" +
                             " -ISNULL(SUM(D.subtotal_noiva),0)) AS total0, " +
                           "(M.ValorIva - ISNULL(SUM(D.ValorIva),0)) AS iva " +
                           " FROM dbo.tbl_maestrofact M " +
                           " left JOIN dbo.tbl_maestrofact D ON M.Serie_Factura=D.NombreTransporte " +
                           " WHERE M.Serie_Factura='" + Escapar(serie_factura) + "' " +
                           " GROUP BY M.subtotal,M.totalfactura,M.subtotal_noiva,M.ValorIva";

            dtTotalFactura = facturaPV.EjecutarConsulta(strSQL);
            // Retried against tbl_maestrofact_1, joined to itself, only when the first table has
            // no matching master row.
            if (dtTotalFactura.Rows.Count == 0)
            {
                strSQL = "SELECT (M.subtotal-ISNULL(SUM(D.subtotal),0)) AS total12, " +
                             " (M.totalfactura-ISNULL(SUM(D.totalfactura),0)) AS totalfactura, (M.subtotal_noiva" +
                             " -ISNULL(SUM(D.subtotal_noiva),0)) AS total0, " +
                           "(M.ValorIva - ISNULL(SUM(D.ValorIva),0)) AS iva " +
                           " FROM dbo.tbl_maestrofact_1 M " +
                           " left JOIN dbo.tbl_maestrofact_1 D ON M.Serie_Factura=D.NombreTransporte " +
                           " WHERE M.Serie_Factura='" + Escapar(serie_factura) + "' " +
                           " GROUP BY M.subtotal,M.totalfactura,M.subtotal_noiva,M.ValorIva";
                dtTotalFactura = facturaPV.EjecutarConsulta(strSQL);
            }


            return dtTotalFactura;
        }

        public string DescripcionPremio(string codigo)
        {
            try
            {
                string sql = "";
                string descripcion = "";
                sql = "SELECT descripcion FROM dbo.tbl_articulos WHERE codigo='" + Escapar(codigo) + "'";
                DataTable dtArticulo = facturaPV.EjecutarConsulta(sql);
                // Returns an empty string when the code matches no article, and also when the
                // query throws.
                if (dtArticulo.Rows.Count > 0) descripcion = dtArticulo.Rows[0]["descripcion"].ToString();
                return descripcion;
            }
            catch (System.Exception e)
            {
                return "";
            }
        }
    }
}
