/*
 * Reads and saves turno records through the ws_pventa SOAP service, using a new client per call
 * and passing arguments and results through unchanged. Header and detail are read by separate
 * calls. The two-table grabar sends both tables in one call. The order searches call the
 * T-suffixed ADMRP operations, not the ones ADMRecepcion uses.
 */
using System.Data;
namespace LogicaNegociosRecepcion
{
    //***************************************************************************************************************
    public class ADMTurnos
    {
        //***************************************************************************************************************
        public DataTable Turno(string turno)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMTU_RC_Turno(turno);
        }
        //***************************************************************************************************************
        public DataTable TurnoDetalle(string turno)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMTU_RC_TurnoDetalle(turno);
        }
        //***************************************************************************************************************
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMTU_RC_grabar(dtTableCab, dtTableDet);
        }

        /// <summary>
        /// The one-table save calls ADMTU_RC_grabar1, not the ADMTU_RC_grabar operation used by the
        /// two-table overload.
        /// </summary>
        public bool grabar(DataTable dtTable)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMTU_RC_grabar1(dtTable);
        }
        //***************************************************************************************************************
        public DataTable TodosLosTurnos(string ocs)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_TodosLosTurnosT(ocs);
        }
        //***************************************************************************************************************
        public DataTable BuscarOC(string proveedor, string oc)
        {
            ws_pventa.ws_pventaSoapClient obj = new ws_pventa.ws_pventaSoapClient();
            return obj.ADMRP_RC_BuscarOCT(proveedor, oc);
        }
    }
}
