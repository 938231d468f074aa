using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_ConversionMoneda of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_ConversionMoneda
    {
        public string GrabarDataSet(DataSet ds)
        {
            return new LD_ConversionMoneda("PUNTOVENTA", "CONPVEASY").GrabarDataSet(ds);
        }
    }
}
