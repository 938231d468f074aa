using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Empresas of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Empresas
    {
        public DataTable ObtenerEmpresas(string filtro)
        {
            return new LD_Empresas("PUNTOVENTA", "CONPVEASY").ObtenerEmpresas(filtro);
        }

        public DataTable ObtenerEmpresasIpServicios(string codigoEmpresa, string nombreBdd, string filtroAdicional)
        {
            return new LD_Empresas("PUNTOVENTA", "CONPVEASY").ObtenerEmpresasIpServicios(codigoEmpresa, nombreBdd, filtroAdicional);
        }
    }
}
