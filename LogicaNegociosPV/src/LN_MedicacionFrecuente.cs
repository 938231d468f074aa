using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_MedicacionFrecuente of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_MedicacionFrecuente
    {
        public DataTable ObtenerPromocionesMF()
        {
            return new LD_MedicacionFrecuente("PUNTOVENTA", "CONPVEASY").ObtenerPromocionesMF();
        }
    }
}
