using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_NivelBeneficioCliente of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_NivelBeneficioCliente
    {
        public string GrabarDataSetNB(DataSet ds)
        {
            return new LD_NivelBeneficioCliente("PUNTOVENTA", "CONPVEASY").GrabarDataSetNBC(ds);
        }
    }
}
