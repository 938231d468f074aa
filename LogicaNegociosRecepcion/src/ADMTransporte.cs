/*
 * Read-only lookups of groups, article locations, and ingreso header and detail rows from the
 * ws_pventa SOAP service. Each method opens its own client, passes its string arguments unchanged
 * and returns the reply, so nothing is kept between calls.
 */
using System.Data;
namespace LogicaNegociosRecepcion
{
    //***************************************************************************************************************
    public class ADMTransporte
    {
        public DataTable sacargrupo(string id)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_sacargrupo(id);
        }

        public DataTable sacargrupos()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_sacargrupos();
        }
        /// <summary>
        /// codigos is passed as one string. ubicacionART and ubicacionARTS differ in the same way,
        /// taking codigo or codigos.
        /// </summary>
        public DataTable sacarubicaciongrupos(string codigos)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_sacarubicaciongrupos(codigos);
        }
        public DataTable ubicacionART(string codigo)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_ubicacionART(codigo);
        }

        /// <summary>
        /// Returns a long for the given usuario. sacarIngreso_Cab and sacarIngreso_Det take the
        /// same usuario along with coding.
        /// </summary>
        public long SacarIdIngresoCab(string usuario)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_SacarIdIngresoCab(usuario);
        }

        public DataTable sacarIngreso_Det(string coding, string usuario)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_sacarIngreso_Det(coding, usuario);
        }
        public DataTable sacarIngreso_Cab(string coding, string usuario)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_sacarIngreso_Cab(coding, usuario);
        }
        public DataTable ubicacionARTS(string codigos)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMT_RC_ubicacionARTS(codigos);
        }
    }
}
