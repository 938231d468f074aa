using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Empleados of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Empleados
    {
        public DataTable ObtenerEmpleados(string Where)
        {
            return new LD_Empleados("PUNTOVENTA", "CONPVEASY").ObtenerEmpleados(Where);
        }

        public DataTable ObtenerEmpleadosCentroCosto(string Where)
        {
            return new LD_Empleados("PUNTOVENTA", "CONPVEASY").ObtenerEmpleadosCentroCosto(Where);
        }

        public DataTable ObtenerResponsable(string centrocosto, bool todos)
        {
            return new LD_Empleados("PUNTOVENTA", "CONPVEASY").ObtenerResponsable(centrocosto, todos);
        }
    }
}
