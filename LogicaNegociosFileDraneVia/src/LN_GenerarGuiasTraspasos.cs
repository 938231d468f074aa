/*
 * Forwards business-layer requests unchanged to one data-layer object and returns its results
 * without checks or transformation.
 */
using System.Data;
using LogicaDatosFileDraneVia;

namespace LogicaNegociosFileDraneVia
{
    public class LN_GenerarGuiasTraspasos
    {
        /// <summary>
        /// Created by the field initializer, so each instance gets its own, and any exception from
        /// its constructor surfaces when this class is instantiated.
        /// </summary>
        LD_GenerarGuiasTraspasos ld_generaGTraspasos = new LD_GenerarGuiasTraspasos("PUNTOVENTA", "CONPVEASY");

        public DataTable sacarIART(string numeroID, string tipoDocumento)
        {
            return ld_generaGTraspasos.sacarIART(numeroID, tipoDocumento);
        }

        public DataTable sacarFPRE(string numeroID, string tipoDocumento)
        {
            return ld_generaGTraspasos.sacarFPRE(numeroID, tipoDocumento);
        }

        public object ObtenerFecha()
        {
            return ld_generaGTraspasos.ObtenerFecha();
        }

        public DataTable sacarMailsOficinas(string oficina, string sucursal)
        {
            return ld_generaGTraspasos.sacarMailsOficinas(oficina, sucursal);
        }
    }
}
