/*
 * Forwards agreement (convenio) queries and saves to LD_Convenios. Unlike the other business
 * classes shown, the application and key live in two fields. The parameterless constructor keeps
 * the defaults "PUNTOVENTA" and "CONPVEASY", while the two-argument constructor replaces both, so
 * an instance can be pointed at another parameter pair. Every method builds a new LD_Convenios
 * from these fields and returns its result unchanged, so nothing but the pair is shared between
 * calls.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Convenios of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Convenios
    {
        /// <summary>
        /// Field initializers run before either constructor body, so these defaults hold unless the
        /// two-argument constructor overwrites them; being readonly, neither value can change after
        /// construction.
        /// </summary>
        private readonly string App = "PUNTOVENTA";
        private readonly string Bdd = "CONPVEASY";

        public LN_Convenios()
        {
        }

        /// <summary>
        /// Both values are stored as given, with no check for null or empty. For example, new
        /// LN_Convenios("X", "Y") makes every later call here build LD_Convenios("X", "Y").
        /// </summary>
        public LN_Convenios(string App, string Bdd)
        {
            // The this qualifier is required because the parameters share the field names and
            // would otherwise shadow them.
            this.App = App;
            this.Bdd = Bdd;
        }

        public DataTable EjecutarConsultaMatriz(string sql)
        {
            return new LD_Convenios(App, Bdd).EjecutarConsultaMatriz(sql);
        }

        public string GrabarBarrasDescuento(DataSet ds)
        {
            return new LD_Convenios(App, Bdd).GrabarBarrasDescuento(ds);
        }

        public string GrabarConvenio(DataSet dsConvenio)
        {
            return new LD_Convenios(App, Bdd).GrabarConvenio(dsConvenio);
        }

        public string ModificarEstadoPedidoCalravex(string numeroPedido, string estadoPedido)
        {
            return new LD_Convenios(App, Bdd).ModificarEstadoPedidoCalravex(numeroPedido, estadoPedido);
        }

        public DataTable ObtenerClienteConvenio(string numero_idcliente)
        {
            return new LD_Convenios(App, Bdd).ObtenerClienteConvenio(numero_idcliente);
        }

        public DataTable ObtenerConvenio(string Where, string TOP)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenio(Where, TOP);
        }

        public DataTable ObtenerConvenioART(string Where)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioART(Where);
        }

        /// <summary>
        /// This overload forwards an extra top string; the one-argument form calls the one-argument
        /// LD_Convenios member rather than this one with a default.
        /// </summary>
        public DataTable ObtenerConvenioART(string Where, string top)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioART(Where, top);
        }

        public DataTable ObtenerConvenioBeneficioCliente(string where)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioBeneficioCliente(where);
        }

        public DataTable ObtenerConvenioFormaPago(string Where)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioFormaPago(Where);
        }

        public DataTable ObtenerConvenioFormasPago(string Oficina)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioFormasPago(Oficina);
        }

        public DataTable ObtenerConvenioFormasPagoMatriz()
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioFormasPagoMatriz();
        }

        public DataTable ObtenerConvenioMF(string Where)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioMF(Where);
        }

        public DataTable ObtenerConvenioOficinas(string Where)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioOficinas(Where);
        }

        /// <summary>
        /// The singular method name maps to LD_Convenios.ObtenerConvenioPromociones (plural), so a
        /// rename on either side must keep this mapping.
        /// </summary>
        public DataTable ObtenerConvenioPromocion(string Where)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioPromociones(Where);
        }

        /// <summary>
        /// idconvenio is a long here, as in ObtenerDiagnosticosConvenios and
        /// ObtenerDiferidosConvenios, while the other filters in this class are strings.
        /// </summary>
        public DataTable ObtenerConvenioSegmentos(long idconvenio)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenioSegmentos(idconvenio);
        }

        public DataTable ObtenerConvenios(string oficina)
        {
            return new LD_Convenios(App, Bdd).ObtenerConvenios(oficina);
        }

        public DataTable ObtenerDiagnosticosConvenios(long idConvenio, string diag_codigo, string diag_nombre_diagnostico, string diag_estado, string diag_grupo)
        {
            return new LD_Convenios(App, Bdd).ObtenerDiagnosticosConvenios(idConvenio, diag_codigo, diag_nombre_diagnostico, diag_estado, diag_grupo);
        }

        /// <summary>
        /// montoMin is forwarded as a string; no numeric parsing or range check is done here.
        /// </summary>
        public DataTable ObtenerDiferidosConvenios(long idconvenio, string montoMin)
        {
            return new LD_Convenios(App, Bdd).ObtenerDiferidosConvenios(idconvenio, montoMin);
        }

        public DataTable ObtenerTblNiveles()
        {
            return new LD_Convenios(App, Bdd).ObtenerTblNiveles();
        }

        public DataTable ObtenerTblNivelesTopO()
        {
            return new LD_Convenios(App, Bdd).ObtenerTblNivelesTopO();
        }

        public DataTable obtenerConvenioOficinaMatriz()
        {
            return new LD_Convenios(App, Bdd).obtenerConvenioOficinaMatriz();
        }

        public DataTable obtenerPrecioArticuloConvenio(string codigoArticulo)
        {
            return new LD_Convenios(App, Bdd).obtenerPrecioArticuloConvenio(codigoArticulo);
        }
    }
}
