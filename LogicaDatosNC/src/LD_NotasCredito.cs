/*
 * Supplies credit-note lookups: delivery articles, return offices, the credit-note validity days,
 * print messages for an office, psychotropic invoice rows, and whether an invoice belongs to an
 * order. Each method builds SQL with escaped values and runs it through facturaPV. It returns the
 * resulting table or a value read from it.
 */
using System;
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_NotasCredito
    {
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_NotasCredito(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds the IN list for Obtener_ArticulosDelivery, so codigo may hold several
        /// comma-separated codes, e.g. "X, Y" becomes 'X','Y'.
        /// </summary>
        private static string ListaValores(string lista)
        {
            string[] valores = (lista ?? "").Split(',');
            for (int i = 0; i < valores.Length; i++)
                valores[i] = "'" + Escapar(valores[i].Trim().Trim('\'')) + "'";
            return string.Join(",", valores);
        }

        public DataTable Obtener_ArticulosDelivery(string codigo)
        {
            return facturaPV.EjecutarConsulta("SELECT * FROM pv_articulodelivery WITH(NOLOCK) WHERE ard_codigo in (" + ListaValores(codigo) + ") AND ard_estado='A'");
        }

        public DataTable Obtener_RMOficinaDev(string oficina)
        {
            string strSQL = "SELECT * FROM dbo.RM_OFICINADEV WITH(NOLOCK) WHERE bodegadev='" + Escapar(oficina) + "' order by descripcion";
            return facturaPV.LN_GENERAL_EjecutarSQL(strSQL, "RM_OFICINADEV");
        }


        /// <summary>
        /// Returns the first column of the first tbl_ambiente row as text. It returns an empty
        /// string when the table is null or has no rows, and "0" when the query throws, so callers
        /// can get two different values when there is no data.
        /// </summary>
        public string Obtener_DiasVigenciaNC()
        {
            string dias = "";

            try
            {
                DataTable dt = facturaPV.EjecutarConsulta("select dias_vigencia_nc from tbl_ambiente (nolock)");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        dias = dt.Rows[0][0].ToString();
                }
            }
            catch (Exception e)
            {
                dias = "0";
            }
            
               
            

            return dias;
        }

        public DataTable Obtener_MensajeImpresionPorFecha(string fechaActual,string sucursal,string oficina)
        {
            string strSQL;

            // BETWEEN compares text here: the start and end times are converted with style 120
            // (yyyy-mm-dd hh:mi:ss), so fechaActual must use that layout for the comparison to
            // order correctly. Only active, non-principal messages for the branch and office
            // qualify.
            strSQL =        "SELECT * FROM pv_MensajeFacturaImpresion (nolock) mf "+ 
                            " inner join pv_MensajeFacturaImpresionOficina mfo on mf.id=mfo.idMensaje "+
                            " where activo = 1 and esMensajePrincipal=0 and '" + Escapar(fechaActual) + "' between convert(nvarchar,fechaHoraInicio,120) and convert(nvarchar,fechaHoraFin,120) "+
                            " and mf.sucursal='" + Escapar(sucursal) + "' and oficina='" + Escapar(oficina) + "'";
            return facturaPV.EjecutarConsulta(strSQL);
        }

        public DataTable Obtener_MensajeImpresionPorOficina(string sucursal, string oficina)
        {
            string strSQL;

            // Counterpart of the date version: returns the active principal messages
            // (esMensajePrincipal=1) for the branch and office, with no date window.
            strSQL = "SELECT * FROM pv_MensajeFacturaImpresion (nolock) mf " +
                        " inner join pv_MensajeFacturaImpresionOficina mfo on mf.id=mfo.idMensaje " +
                        " where activo = 1 and esMensajePrincipal=1 " +
                        " and mf.sucursal='" + Escapar(sucursal) + "' and oficina='" + Escapar(oficina) + "'";
            return facturaPV.EjecutarConsulta(strSQL);
        }

        public DataTable Obtener_FacturasPsicotropicos(string serie_factura,string numero_idcliente)
        {
            string strSQL;

            strSQL = "SELECT * FROM dbo.PV_FACTURAS_PSICOTROPICOS WHERE SERIE_factura='" + Escapar(serie_factura) + "' and numero_idcliente='" + Escapar(numero_idcliente) + "'";
            return facturaPV.EjecutarConsulta(strSQL);
        }

        public bool EsFacturaPedido(string serie_factura)
        {
            // Gives true when at least one SD_PedidoFactura row references the series, and false
            // otherwise.
            string strSQL = "SELECT * FROM dbo.SD_PedidoFactura where pfa_serie_factura='" + Escapar(serie_factura) + "'";

            DataTable dtPedidoFactura = facturaPV.EjecutarConsulta(strSQL);
            if (dtPedidoFactura.Rows.Count > 0)
                return true;
            else
                if (dtPedidoFactura.Rows.Count == 0)
                    return false;
                else
                    return false;
        }
    }


}
