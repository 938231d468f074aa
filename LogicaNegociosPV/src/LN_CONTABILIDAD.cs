using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_CONTABILIDAD of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_CONTABILIDAD
    {
        public DataTable EjecutarSQL(string sql)
        {
            return new LD_CONTABILIDAD("PUNTOVENTA", "CONPVEASY").EjecutarSQL(sql);
        }

        public DataTable ObtenerBancos(string where)
        {
            return new LD_CONTABILIDAD("PUNTOVENTA", "CONPVEASY").ObtenerBancos(where);
        }

        public DataTable ObtenerCuentas(string where)
        {
            return new LD_CONTABILIDAD("PUNTOVENTA", "CONPVEASY").ObtenerCuentas(where);
        }
    }
}
