/*
 * Exposes catalog, account, cost-center and company lookups by passing each call, with its
 * arguments unchanged, to one ADCatalogo instance and returning its DataSet or DataTable as is.
 * Nothing here checks, caches or converts values. Any exception or empty result from the data
 * layer therefore reaches the caller directly.
 */
using System.Data;
using LogicaDatos;

namespace LogicaNegocios
{
    public class ADMCatalogo
    {
        /// <summary>
        /// Built with each ADMCatalogo instance from the keys "PlanMercadeo" and "CONEXIONBDDPM",
        /// and shared by every method below.
        /// </summary>
        private ADCatalogo adCatalogo = new ADCatalogo("PlanMercadeo", "CONEXIONBDDPM");

        public DataSet ObtenerCatalogo(string tabla, string filtro)
        {
            return adCatalogo.ObtenerCatalogo(tabla, filtro);
        }
        public DataSet ObtenerCatalogoRetenciones(long idEmpresa)
        {
            return adCatalogo.ObtenerCatalogoRetenciones(idEmpresa);
        }
        public DataSet ObtenerCatalogoGastos(long idEmpresa, string strGrupoCuenta)
        {
            return adCatalogo.ObtenerCatalogoGastos(idEmpresa, strGrupoCuenta);
        }

        public DataSet ObtenerCatalogoProntoPago(long idEmpresa)
        {
            return adCatalogo.ObtenerCatalogoProntoPago(idEmpresa);
        }

        public DataSet ObtenerCuentasPorCentroCosto(long Id_Empresa, string ctcosto)
        {
            return adCatalogo.ObtenerCuentasPorCentroCosto(Id_Empresa, ctcosto);
        }
        public DataSet ObtenerCentrosCostoPorCuenta(long Id_Empresa, string cuenta)
        {
            return adCatalogo.ObtenerCentrosCostoPorCuenta(Id_Empresa, cuenta);
        }


        /// <summary>
        /// Obtener todas las cuentas deacuerdo a un grupo de cuentas
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <param name="strGrupoCuenta"></param>
        /// <returns></returns>
        public DataTable ObtenerCuentas(string idEmpresa, string strGrupoCuenta)
        {
            // Unlike the DataSet methods above, idEmpresa arrives here as a string and the result
            // is one DataTable; the value is passed on without parsing.
            return adCatalogo.ObtenerCuentas(idEmpresa, strGrupoCuenta);
        }


        /// <summary>
        /// Obtiene solo las cuentas seleccionadas
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <param name="strCtsSelect"></param>
        /// <returns></returns>
        public DataTable ObtenerCuentasSeleccionadas(string idEmpresa, string strCtsSelect)
        {
            // strCtsSelect is forwarded as a single string, so any format it must follow is set by
            // ADCatalogo, not checked here.
            return adCatalogo.ObtenerCuentasSeleccionadas(idEmpresa, strCtsSelect);
        }

        public DataTable ObtenerCompania(string usuario)
        {
            return adCatalogo.ObtenerCompania(usuario);
        }
    }
}
