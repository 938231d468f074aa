using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Bodega of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Bodega
    {
        public DataTable EjecutarSQL(string sql)
        {
            return new LD_Bodega("PUNTOVENTA", "CONPVEASY").EjecutarSQL(sql);
        }

        public DataTable ObtenerTraspasosCabecera(string TOP, string Where)
        {
            return new LD_Bodega("PUNTOVENTA", "CONPVEASY").ObtenerTraspasosCabecera(TOP, Where);
        }

        public DataTable ObtenerTraspasosDetalle(string TOP, string Where)
        {
            return new LD_Bodega("PUNTOVENTA", "CONPVEASY").ObtenerTraspasosDetalle(TOP, Where);
        }
    }
}
