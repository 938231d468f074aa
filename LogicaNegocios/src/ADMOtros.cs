/*
 * Forwards structure lookups, code lookups and guardarGastosOtros to one ADOtros instance created
 * from the "PlanMercadeo"/"CONEXIONBDDPM" keys.
 */
using LogicaDatos;
using System.Data;

namespace LogicaNegocios
{
    public class ADMOtros
    {
        private ADOtros adOtros = new ADOtros("PlanMercadeo", "CONEXIONBDDPM");

        public DataTable SacarEstrOtros(string idProv, string anio)
        {
            return adOtros.SacarEstrOtros(idProv, anio);
        }

        public long SacarCodOtrosG()
        {
            return adOtros.SacarCodOtrosG();
        }

        /// <summary>
        /// The tables go on in the order kardex, lab, others, and the bool comes unchanged from
        /// ADOtros.
        /// </summary>
        public bool guardarGastosOtros(DataTable dtKardex, DataTable dtLabEst, DataTable dtOtrosG)
        {
            return adOtros.guardarGastosOtros(dtKardex, dtLabEst, dtOtrosG);
        }
    }
}
