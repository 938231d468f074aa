/*
 * Reads promotion data for an invoice or a customer as DataTables: winners, prize and ticket
 * movements, invoice promotions and credit notes. Every method builds a SQL text and runs it
 * through the single FacturacionPV proxy. Each text value goes through Escapar before it is placed
 * in a quoted literal. Most readers rethrow any error unchanged, while the two schema readers
 * swallow errors. The ticket reader also names its table and sets a seven-column key on it.
 */
using System.Data;

namespace LogicaDatos_NC
{
    public class LD_Promociones
    {
        /// <summary>
        /// Created once in the constructor and used by every query method; EjecutarConsulta takes
        /// the finished SQL text and returns the filled table.
        /// </summary>
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;

        public LD_Promociones(string UbicacionLogicaNegocios, object Conexion)
        {
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(UbicacionLogicaNegocios, Conexion);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal: a'b becomes
        /// a''b. Null stays null, and concatenating null gives an empty string, so a null argument
        /// compares the column with ''.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// In this class query errors are passed on to the caller, except in the schema methods,
        /// which return an empty table. This method returns real ('R') items only.
        /// </summary>
        public DataTable Obtener_PromocionesGanadoresFacturaArtReales(string txtFactura)
        {
            // This table is either replaced by the query result or never returned, because the
            // catch rethrows with throw, which keeps the original stack trace.
            DataTable dt = new DataTable();
            try
            {
                string sql = "SELECT * FROM dbo.PV_PROMOCIONES_GANADORES where seriefactura='" + Escapar(txtFactura) + "' and tipoarticulo='R'";
                dt = facturaPV.EjecutarConsulta(sql);
            }
            catch (System.Exception e)
            {
                throw;
            }
            return dt;
        }

        /// <summary>
        /// Returns virtual ('V') items only.
        /// </summary>
        public DataTable Obtener_PromocionesGanadoresFacturaArtVirtual(string txtFactura)
        {
            DataTable dt = new DataTable();
            try
            {
                // Same query as the real-item reader except for tipoarticulo='V'.
                string sql = "SELECT * FROM dbo.PV_PROMOCIONES_GANADORES where seriefactura='" + Escapar(txtFactura) + "' and tipoarticulo='V'";
                dt = facturaPV.EjecutarConsulta(sql);
            }
            catch (System.Exception e)
            {
                throw;
            }
            return dt;
        }

        public DataTable Obtener_PromocionesMovPremios(string numero_idcliente,string idPromociones)
        {
            DataTable dt = new DataTable();
            try
            {
                // LIKE with % on both sides matches any IDPROMOCIONES that contains the value.
                // Rows come newest FECHAMOV first.
                string query = "SELECT * FROM dbo.PV_PROMOCIONES_MOVPREMIOS WHERE IDCLIENTE='" + Escapar(numero_idcliente) + "' AND IDPROMOCIONES like '%" + Escapar(idPromociones) + "%' ORDER BY FECHAMOV desc";
                // A % or _ inside idPromociones also acts as a LIKE wildcard, because Escapar only
                // doubles quotes.
                dt = facturaPV.EjecutarConsulta(query);

            }
            catch (System.Exception e)
            {
                throw;
            }
            return dt;
        }

        public DataTable Obtener_PromocionesFactura(string facturaOriginal)
        {
            DataTable dtPromociones = new DataTable();
            try
            {
                // The column here is serie_factura, while the winners table uses seriefactura.
                string query = "SELECT * FROM dbo.PV_PROMOCIONES_FACTURAS where serie_factura='" + Escapar(facturaOriginal) + "'";
                dtPromociones = facturaPV.EjecutarConsulta(query);
            }
            catch (System.Exception e)
            {
                throw;
            }
            return dtPromociones;
        }

        /// <summary>
        /// TOP 0 brings back only the column layout, with no rows, for building new records.
        /// </summary>
        public DataTable Obtener_SchemaPromocionesMovPremios()
        {
            // If the query fails, the empty catch returns this table as created, with no columns
            // and no rows; a successful call gives the columns with zero rows.
            DataTable dt = new DataTable();
            try
            {
                // with(nolock) reads without waiting for locks held by other sessions.
                string query = "select top 0 * from PV_Promociones_MovPremios with(nolock)";
                dt = facturaPV.EjecutarConsulta(query);

            }
            catch (System.Exception e)
            {
            }
            return dt;
        }

        public DataTable Obtener_PromocionesNotasCredito(string serie_factura)
        {
            DataTable dt = new DataTable();
            try
            {
                string query = "select * from PV_PromocionesNotasCredito with(nolock) where serie_factura='" + Escapar(serie_factura) + "'";
                dt = facturaPV.EjecutarConsulta(query);

            }
            catch (System.Exception e)
            {
                throw;
            }
            return dt;
        }

        public DataTable Obtener_PromocionesMovBoletos(string numero_idcliente,string facturaOriginal)
        {
            DataTable dt = new DataTable();
            try
            {
                // Only active tickets (pmb_estado='A') of that customer and invoice are returned.
                string query = "SELECT * FROM dbo.PV_PromocionesMovimientoBoletos WHERE pmb_id_cliente='" + Escapar(numero_idcliente) + "'  and pmb_estado='A' and pmb_serie_factura='" + Escapar(facturaOriginal) + "'";
                dt = facturaPV.EjecutarConsulta(query);
                // The table name and composite key are set after filling. If a key column is
                // absent, the exception is passed on to the caller.
                dt.TableName = "PV_PROMOCIONESMOVIMIENTOBOLETOS";
                // Applying the key to rows that are already loaded checks them at once, so two
                // rows with the same seven values, or a null in a key column, throw here too. Once
                // the key is set, Rows.Find can look up a ticket by these values.
                dt.PrimaryKey = new DataColumn[] {
                                    dt.Columns["pmb_compania"],
                                    dt.Columns["pmb_sucursal"],
                                    dt.Columns["pmb_oficina"],
                                    dt.Columns["pmb_codigo_premio"],
                                    dt.Columns["idpromociones"],
                                    dt.Columns["pmb_numero_caja"],
                                    dt.Columns["pmb_numero_boleto"] };
            }
            catch (System.Exception e)
            {
                throw;
            }
            return dt;
        }


        public DataTable Obtener_SchemaPromocionesMovBoletos()
        {
            DataTable dt = new DataTable();
            try
            {
                string query = "select top 0 * from PV_PromocionesMovimientoBoletos with(nolock)";
                // Gives the column layout of the ticket movements; a failure again yields a table
                // with no columns.
                dt = facturaPV.EjecutarConsulta(query);

            }
            catch (System.Exception e)
            {
            }
            return dt;
        }
    }
}
