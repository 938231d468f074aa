/*
 * Forwards kardex structure queries, saves, code lookups and balance adjustments to one
 * ADKardexLab built from the "PlanMercadeo"/"CONEXIONBDDPM" keys, returning each result as the
 * data layer produced it.
 */
using LogicaDatos;
using System.Data;

namespace LogicaNegocios
{
    public class ADMKardexLab
    {
        private ADKardexLab adKardex = new ADKardexLab("PlanMercadeo", "CONEXIONBDDPM");

        public DataTable sacarEstrKardex(string idProveedor, string anio, string tipoSalida)
        {
            return adKardex.sacarEstrKardex(idProveedor, anio, tipoSalida);
        }

        /// <summary>
        /// The bool comes from the data layer as is; dtKardexLab is neither inspected nor changed
        /// before it is passed on.
        /// </summary>
        public bool guardarKardex(DataTable dtKardexLab)
        {
            return adKardex.guardarKardex(dtKardexLab);
        }

        public long SacarCodKardex()
        {
            return adKardex.SacarCodKardex();
        }

        public DataTable sacarKardexPlan(string Abr, string numIDPlan)
        {
            return adKardex.sacarKardexPlan(Abr, numIDPlan);
        }

        public bool AjustarSaldosK(string Abr, string laboratorios)
        {
            return adKardex.AjustarSaldosK(Abr, laboratorios);
        }
    }
}
