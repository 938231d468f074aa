/*
 * Reads provincias, ciudad, tipos, estados, oficinas and avance records from the ws_pventa SOAP
 * service. It also saves an avance header together with its detail. Each method uses its own
 * client and passes its arguments unchanged.
 */
using System.Data;

namespace LogicaNegociosRecepcion
{
    public class AMDPuntoVenta
    {
        public DataTable sacarprovincias()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacarprovincias();
        }
        public DataTable sacarciudad()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacarciudad();
        }
        /// <summary>
        /// Returns object, not DateTime, so callers must cast or convert whatever
        /// ADMPVP_RC_ObtenerFecha gives back.
        /// </summary>
        public object ObtenerFecha()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_ObtenerFecha();

        }
        public DataTable tipos()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_tipos();
        }
        public DataTable estados()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_estados();
        }
        /// <summary>
        /// The six string filters are passed by position, with provincia and canton between
        /// descripcion and tipo, so the argument order must match exactly.
        /// </summary>
        public DataTable sacaroficinas(string sucursal, string oficina, string descripcion, string provincia, string canton, string tipo)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacaroficinas(sucursal, oficina, descripcion, provincia, canton, tipo);
        }
        public DataTable sacaravancesdet(string idavance)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacaravancesdet(idavance);
        }
        public DataTable sacaravancescab(string idavance, string descripcion)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacaravancescab(idavance, descripcion);
        }
        /// <summary>
        /// Returns the service's value as a string. sacaravancescab and sacaravancesdet also take
        /// idavance as a string, so the value can be passed on without conversion.
        /// </summary>
        public string sacarultimoidavance()
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacarultimoidavance();
        }
        public DataTable sacaroficinasavances(string fechainicio, string fechafin, string idavance)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_sacaroficinasavances(fechainicio, fechafin, idavance);
        }
        /// <summary>
        /// Header and detail go together in one call to ADMPVP_RC_grabar, and the bool result is
        /// the service's answer.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMPVP_RC_grabar(dtTableCab, dtTableDet);
        }
    }
}
