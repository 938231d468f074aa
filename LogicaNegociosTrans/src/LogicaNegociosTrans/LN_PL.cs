/*
 * Forwards the codes string unchanged to the data-layer object and returns its DataTable as is.
 */
using LogicaDatosTrans;
using System.Data;

namespace LogicaNegociosTrans
{
    public class LN_PL
    {
        /// <summary>
        /// Each LN_PL instance creates its own data-layer object with these two fixed arguments.
        /// </summary>
        LD_PL ld_pl = new LD_PL("PUNTOVENTA", "BDDTRANS");

        public DataTable ObtenerUbicacionPL(string codigosTrans)
        {
            return ld_pl.ObtenerUbicacionPL(codigosTrans);
        }

    }
}
