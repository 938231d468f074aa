/*
 * Forwards SQL text and DataSet saves to the ws_pventa SOAP service, opening a new client for
 * every call and returning the service's answer unchanged.
 */
using System.Data;

namespace LogicaNegociosRecepcion
{
    public class ADMCDP
    {
        public DataTable EjecutarSQL(string sentence, string tabla)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMCPD_RC_EjecutarSQL(sentence, tabla);
        }
        //***************************************************************************************************************
        public bool grabar(DataSet ds)
        {
            // The whole DataSet travels in one call, and the bool that comes back is the service's
            // own result.
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMCPD_RC_grabar(ds);
        }
    }
}
