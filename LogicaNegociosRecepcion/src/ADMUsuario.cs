/*
 * Fetches a profile by usuario and a user record by cedula from the ws_pventa SOAP service, each
 * on a new client, and returns the service's table unchanged.
 */
using System.Data;
namespace LogicaNegociosRecepcion
{
    //***************************************************************************************************************
    public class ADMUsuario
    {
        public DataTable SacarPerfilUsuario(string usuario)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMU_RC_SacarPerfilUsuario(usuario);
        }
        //***************************************************************************************************************
        public DataTable Usuario(string cedula)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMU_RC_Usuario(cedula);
        }
    }
}
