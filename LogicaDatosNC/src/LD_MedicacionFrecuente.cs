/*
 * Fetches invoice details, canje details, frequent-medication reprint rows, auxiliary master rows
 * for canjes and coupons, detail sequence numbers and health authorizations. Most lookups are a
 * chain of fallbacks, where a second query or stored procedure runs only when the first yields no
 * rows. The Local variants try LN_GENERAL_EjecutarSQL and fall back to MF_EjecutarConsulta with
 * the same SQL, while the Matriz variants go straight to MF_EjecutarConsulta. Single values are
 * escaped with Escapar, and comma-separated invoice lists become SQL IN lists through
 * ListaValores.
 */
using System;
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_MedicacionFrecuente
    {
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_MedicacionFrecuente(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals: each item is trimmed of spaces
        /// and surrounding single quotes, escaped, and quoted again, so "A1, 'B2'" becomes
        /// 'A1','B2'. A null or empty list yields a single empty literal ''.
        /// </summary>
        private static string ListaValores(string lista)
        {
            string[] valores = (lista ?? "").Split(',');
            for (int i = 0; i < valores.Length; i++)
                valores[i] = "'" + Escapar(valores[i].Trim().Trim('\'')) + "'";
            return string.Join(",", valores);
        }

        public DataTable Obtener_DetalleFact(string serie_factura)
        {
            DataTable dt = facturaPV.LN_GENERAL_EjecutarSQL("exec PA_PV_ObtenerDetalleFacturaNC '" + Escapar(serie_factura) + "'", "tbl_detallefact");

            // The historical procedure runs only when the first returns no rows and the series is
            // not the empty string.
            if (dt.Rows.Count == 0 && !serie_factura.Equals(""))
            {
                dt = facturaPV.LN_GENERAL_EjecutarSQL("exec PA_PV_ObtenerDetalleFacturaNCHistorico '" + Escapar(serie_factura) + "'", "tbl_detallefact");
            }

            return dt;
        }

        public DataTable Obtener_DetalleFactCanjes(string serie_factura)
        {
            // The chain runs NC, then NCHistorico when NC is empty, then FacNC and FacNCHistorico
            // when both of those are empty.
            string query = "exec PA_PV_ObtenerDetalleCanjeNC '" + Escapar(serie_factura) + "'";
            DataTable dt = facturaPV.LN_GENERAL_EjecutarSQL(query, "tbl_detallefact");

            if (dt.Rows.Count == 0)
            {
                query = "exec PA_PV_ObtenerDetalleCanjeNCHistorico '" + Escapar(serie_factura) + "'";
                dt = facturaPV.LN_GENERAL_EjecutarSQL(query, "tbl_detallefact");
            }
            if (dt.Rows.Count == 0)
            {
                query = "exec PA_PV_ObtenerDetalleCanjeFacNC '" + Escapar(serie_factura) + "'";
                dt = facturaPV.LN_GENERAL_EjecutarSQL(query, "tbl_detallefact");

                if (dt.Rows.Count == 0)
                {
                    query = "exec PA_PV_ObtenerDetalleCanjeFacNCHistorico '" + Escapar(serie_factura) + "'";
                    dt = facturaPV.LN_GENERAL_EjecutarSQL(query, "tbl_detallefact");
                }
            }
            else
                dt=new DataTable("asdasd");

            return dt;
        }

        public DataTable Obtener_ReimprMedFrecuente(string serie_facturaOriginal, string codigo)
        {
            string strSQL = "";
            DataTable dt = new DataTable();

            strSQL = " SELECT * FROM dbo.PV_REIMPR_MEDFRECUENTE WHERE SERIE_FACTURA='" + Escapar(serie_facturaOriginal) + "' and codigo='" + Escapar(codigo) + "'";
            dt = facturaPV.LN_GENERAL_EjecutarSQL(strSQL, "PV_REIMPR_MEDFRECUENTE");

            // Falls back to PV_REIMPR_MEDFRECUENTE_1 when the series and code pair has no row in
            // the first table.
            if (dt.Rows.Count == 0)
            {
                strSQL = " SELECT * FROM dbo.PV_REIMPR_MEDFRECUENTE_1 WHERE SERIE_FACTURA='" + Escapar(serie_facturaOriginal) + "' and codigo='" + Escapar(codigo) + "'";
                dt = facturaPV.LN_GENERAL_EjecutarSQL(strSQL, "PV_REIMPR_MEDFRECUENTE");
            }

            return dt;
        }

        public DataTable Obtener_MaestroFactAuxiliarCanjeLocal(string serie_factura)
        {
            DataTable dt = new DataTable();

            string sSQL = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar WITH(nolock) WHERE tipo_MF= 'CANJE' AND serie_factura='" + Escapar(serie_factura) + "' ";

            dt = facturaPV.LN_GENERAL_EjecutarSQL(sSQL, "tbl_maestrofact_auxiliar");

            // MF_EjecutarConsulta runs the identical query only when LN_GENERAL_EjecutarSQL
            // returns no rows.
            if (dt.Rows.Count == 0)
                dt = facturaPV.MF_EjecutarConsulta(sSQL, "tbl_maestrofact_auxiliar");

            return dt;
        }

        public DataTable Obtener_MaestroFactAuxiliarCanjeMatriz(string serie_factura)
        {
            string sSQL = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar WITH(nolock) WHERE tipo_MF= 'CANJE' AND serie_factura='" + Escapar(serie_factura) + "' ";
            // Skips the LN_GENERAL_EjecutarSQL attempt that the Local variant makes first.
            return facturaPV.MF_EjecutarConsulta(sSQL, "tbl_maestrofact_auxiliar");
        }

        public DataTable Obtener_MaestroFactAuxiliarCuponLocal(string serie_factura)
        {
            DataTable dt = new DataTable();

            // Rows come ordered by estado and then numero_factura_canje, both descending, so the
            // first row carries the highest estado.
            string sSQL = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar WITH(nolock) WHERE tipo_MF= 'CUPON' AND serie_factura='" + Escapar(serie_factura) + "'  order by estado desc,numero_factura_canje desc";
            dt = facturaPV.LN_GENERAL_EjecutarSQL(sSQL, "tbl_maestrofact_auxiliar");

            if (dt.Rows.Count == 0)
                dt = facturaPV.MF_EjecutarConsulta(sSQL, "tbl_maestrofact_auxiliar");

            return dt;
        }

        public DataTable Obtener_MaestroFactAuxiliarCuponMatriz(string serie_factura)
        {
            string sSQL = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar WITH(nolock) WHERE tipo_MF= 'CUPON' AND serie_factura='" + Escapar(serie_factura) + "'  order by estado desc,numero_factura_canje desc";
            return facturaPV.MF_EjecutarConsulta(sSQL, "tbl_maestrofact_auxiliar");
        }

        public DataTable Obtener_MaestroFactAuxiliarCanjeLocalVariasFact(string facturas)
        {
            DataTable dt = new DataTable();

            // facturas is a comma-separated list that ListaValores expands into the IN clause.
            string sSQL = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar WITH(nolock) WHERE tipo_MF= 'CANJE' AND serie_factura in (" + ListaValores(facturas) + ") ";

            dt = facturaPV.LN_GENERAL_EjecutarSQL(sSQL, "tbl_maestrofact_auxiliar");

            if (dt.Rows.Count == 0)
                dt = facturaPV.MF_EjecutarConsulta(sSQL, "tbl_maestrofact_auxiliar");

            return dt;
        }

        public DataTable Obtener_MaestroFactAuxiliarCanjeMatrizVariasFact(string facturas)
        {
            string sSQL = "SELECT * FROM EasyGestionEmpresarial.dbo.tbl_maestrofact_auxiliar WITH(nolock) WHERE tipo_MF= 'CANJE' AND serie_factura in (" + ListaValores(facturas) + ") ";
            return facturaPV.MF_EjecutarConsulta(sSQL, "tbl_maestrofact_auxiliar");
        }


        /// <summary>
        /// Returns the secuencial of the first CANJE detail line for the product, or 0 when there
        /// is no such line, when the value is not an integer, or when the query throws.
        /// </summary>
        public int Obtener_SecuencialProductoMF(string facturaOriginal, string codigoProducto)
        {
            int secuencial = 0;
            try
            {
                string sql = "SELECT secuencial FROM tbl_detallefact  WHERE serie_factura='" + Escapar(facturaOriginal) + "' AND codigo_producto='" + Escapar(codigoProducto) + "' AND observacion_det='CANJE'";
                DataTable dt = facturaPV.EjecutarConsulta(sql);
                if (dt.Rows.Count > 0) secuencial = Convert.ToInt32(dt.Rows[0]["secuencial"].ToString());
            }
            catch (Exception e)
            {
            }

            return secuencial;
        }

        public DataTable Obtener_AutorizacionSalud(string numFactura)
        {
            // The given number is appended after the fixed prefix inside the literal, and only
            // rows with the one laboratory value in the filter match; the query runs on a new
            // ws_pventaSoapClient rather than on facturaPV.
            string sql = "SELECT Serie_Factura,Autorizacion,fecha FROM dbo.PV_AUTORIZACION_SALUD (NOLOCK) WHERE Serie_Factura = '002F" + Escapar(numFactura) + "' AND pas_tipo_laboratorio = 'PFIZER'";

            return new LogicaNegociosPV.Proxy.ws_pventa.ws_pventaSoapClient().EjecutarConsultaNombreTabla(sql, "PV_AUTORIZACION_SALUD");
        }
    }
}
