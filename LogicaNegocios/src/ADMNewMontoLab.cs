/*
 * Wraps an ADNewMontoLab instance: guardaNewMntoLab forwards to guardarNMontoLab and sacarNumReg
 * to sacrNumReg, and each result is returned unchanged.
 */
using LogicaDatos;
using System.Data;

namespace LogicaNegocios
{
    public class ADMNewMontoLab
    {
        private ADNewMontoLab adNewMontoLab = new ADNewMontoLab("PlanMercadeo", "CONEXIONBDDPM");

        public bool guardaNewMntoLab(DataTable dtNMontoLab)
        {
            return adNewMontoLab.guardarNMontoLab(dtNMontoLab);
        }

        public int sacarNumReg()
        {
            return adNewMontoLab.sacrNumReg();
        }
    }
}
