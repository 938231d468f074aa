using LogicaDatos;
using System.Data;
using EasySoft.Util;

namespace LogicaNegocios
{
    public class ADMTipoPlan
    {
        /// <summary>
        /// Plan-type templates use the same connection parameter as the plans built from them.
        /// </summary>
        private ADTipoPlan adTipoPlan = new ADTipoPlan("PlanMercadeo", "CONEXIONBDDPM");

        /// <summary>
        /// Sacar sucursales
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerSucursal(string compania)
        {
            // The public name differs from the data-layer method it calls (SacarSucursales).
            return adTipoPlan.SacarSucursales(compania);
        }

        /// <summary>
        /// Guarda registros
        /// </summary>
        /// <returns></returns>
        public bool guardar(DataTable dtTipoPlan, DataTable dtSucursal, DataTable dtCtasCont)
        {
            // The template, its branches and its accounts are handed over in one call.
            return adTipoPlan.guardar(dtTipoPlan, dtSucursal, dtCtasCont);
        }

        /// <summary>
        /// Modificar los montos de la plantilla
        /// </summary>
        /// <param name="dtTipoPlan"></param>
        /// <returns></returns>
        public bool guardarMontoPlan(DataTable dtTipoPlan)
        {
            return adTipoPlan.guardarMontoPlan(dtTipoPlan);
        }

        /// <summary>
        /// Obtiene la estructura de la tabla Tipo_Plan_M
        /// </summary>
        /// <returns></returns>
        public DataTable EstrTipoPlan()
        {
            return adTipoPlan.EstrTipoPlan();
        }

        /// <summary>
        /// Obtiene la estructura de la tabla Sucursal_X_Tipo
        /// </summary>
        /// <returns></returns>
        public DataTable EstrSucursales()
        {
            return adTipoPlan.EstrSucursales();
        }

        /// <summary>
        /// Obtiene las sucursales por abreviatura
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable SacarVSucursales(string abreviatura)
        {
            return adTipoPlan.SacarVSucursales(abreviatura);
        }

        public DataTable SacarTipoPlan(string columna, string abreviatura)
        {
            // The column comes first here, while BuscarTipoPlan below takes the search value
            // first.
            return adTipoPlan.SacarTipoPlan(columna, abreviatura);
        }

        /// <summary>
        /// Busca los planes por parámetro
        /// </summary>
        /// <param name="columna"></param>
        /// <param name="buscar"></param>
        /// <returns></returns>
        public DataTable BuscarTipoPlan(string buscar, string columna)
        {
            // Argument order is search value, then column, the reverse of BuscarPlanM in
            // ADMPlanMercadeo.
            return adTipoPlan.BuscarTipoPlan(buscar, columna);
        }

        /// <summary>
        /// Saca todos los tipos de plan
        /// </summary>
        /// <returns></returns>
        public DataTable SacarTodosTipoPlan()
        {
            return adTipoPlan.SacarTodosTipoPlan();
        }

        /// <summary>
        /// Saca las cuentas pre-establecidas de la plantilla
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable SacarCtasCont(string abreviatura, string condicion, string compania)
        {
            // The condition string is passed through as given, to narrow the template accounts.
            return adTipoPlan.SacarCtasCont(abreviatura, condicion, compania);
        }

        /// <summary>
        /// Saca las cuentas pre-establecidas de la plantilla
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable SacarCtasContAd(string abreviatura, string compania)
        {
            return adTipoPlan.SacarCtasContAd(abreviatura, compania);
        }

        /// <summary>
        /// Saca los datos de la tabla para ser modificado
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable SacarCtasContTbl(string abreviatura)
        {
            // Returns the stored account rows for editing, unlike the lookup views above.
            return adTipoPlan.SacarCtasContTbl(abreviatura);
        }


        /// <summary>
        /// Saca las cuentas establecidas para un plan
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable SacarCtasPlanM(string abreviatura)
        {
            return adTipoPlan.SacarCtasPlanM(abreviatura);
        }

        /// <summary>
        /// Saca las oficinas establecidas para un plan
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable SacarOficinasPlanM(string abreviatura)
        {
            return adTipoPlan.SacarOficinasPlanM(abreviatura);
        }
    }
}
