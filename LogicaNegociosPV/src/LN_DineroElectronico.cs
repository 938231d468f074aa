using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_DineroElectronico of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_DineroElectronico
    {
        public string GrabarDataSetDE(DataSet ds)
        {
            return new LD_DineroElectronico("PUNTOVENTA", "CONPVEASY").GrabarDataSetDE(ds);
        }

        public DataTable obtenerEsquemaC_Movimientos()
        {
            return new LD_DineroElectronico("PUNTOVENTA", "CONPVEASY").obtenerEsquemaC_Movimientos();
        }

        public long obtenerSecuencial(string nombre_secuencia)
        {
            return new LD_DineroElectronico("PUNTOVENTA", "CONPVEASY").obtenerSecuencial(nombre_secuencia);
        }
    }
}
