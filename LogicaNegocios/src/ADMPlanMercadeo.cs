using LogicaDatos;
using System.Data;
using EasySoft.Util;

namespace LogicaNegocios
{
    /// <summary>
    /// Clase logica de Negocios Plan de Mercadeo
    /// </summary>
    public class ADMPlanMercadeo
    {
        /// <summary>
        /// Every plan operation goes through this one data-access object, bound to the
        /// "CONEXIONBDDPM" parameter.
        /// </summary>
        private ADPlanMercadeo adPlanM = new ADPlanMercadeo("PlanMercadeo", "CONEXIONBDDPM");

        /// <summary>
        /// Obtiene la conexión
        /// </summary>
        /// <returns></returns>
        public string ObtenerConexion()
        {
            // Same parameter lookup as in ADMCtaCDP and ADMPrueba, so changing the key here alone
            // would make them read different settings.
            return AccessPoint.GetParametro("PlanMercadeo", "CONEXIONBDDPM");
        }

        /// <summary>
        /// Obtiene codigo maximo de Plan de Mercadeo
        /// </summary>
        /// <returns></returns>
        public long SacarCodPlanMercadeo(string compania, string abreviatura)
        {
            // The next code depends on both company and plan-type abbreviation, so it is counted
            // per abbreviation within a company.
            return adPlanM.SacarCodPlanMercadeo(compania, abreviatura);
        }

        /// <summary>
        /// Obtiene estructura de Plan de Mercadeo
        /// </summary>
        /// <returns></returns>
        public DataTable SacarEstrPlanMercadeo(string abreviatura, string idPlanM)
        {
            return adPlanM.SacarEstrPlanMercadeo(abreviatura, idPlanM);
        }

        /// <summary>
        /// Guarda registros
        /// </summary>
        /// <returns></returns>
        public bool guardar(DataTable dtPlanM, DataTable dtIndValuacion, DataTable dtDetMecanica, 
            DataTable dtPresupuesto, DataTable dtAuspicios, DataTable dtOficinas, DataTable dtCCosto, 
            DataTable dtLineas, DataTable dtClases, DataTable dtSegmentos, DataTable dtArticulos, 
            DataTable dtLabEstr, DataTable dtMontoTP, DataTable dtKardexLab, bool esIdVal, bool esModificacion)
        {
            // All sixteen arguments go on in the same order. Many are DataTables, so swapping two
            // of them still compiles but sends the data to the wrong table. The two flags
            // (esIdVal, esModificacion) are passed through unchanged.
            return adPlanM.guardar(dtPlanM, dtIndValuacion, dtDetMecanica, dtPresupuesto, dtAuspicios, 
                dtOficinas, dtCCosto, dtLineas, dtClases, dtSegmentos, dtArticulos,  dtLabEstr, dtMontoTP, 
                dtKardexLab, esIdVal, esModificacion);
        }

        /// <summary>
        /// Modifica y guarda los registro de presupuesto
        /// </summary>
        /// <param name="dtPresupuesto"></param>
        /// <returns></returns>
        public bool modificarPresupuesto(DataTable dtPresupuesto)
        {
            return adPlanM.modificarPresupuesto(dtPresupuesto);
        }

        /// <summary>
        /// Modifica y guarda las fechas de cada auspicio
        /// </summary>
        /// <param name="dtAuspicios"></param>
        /// <returns></returns>
        public bool modificarFechaAusp(DataTable dtAuspicios)
        {
            return adPlanM.modificarFechaAusp(dtAuspicios);
        }

        /// <summary>
        /// Borra los datos de oficinas y centros de costo
        /// </summary>
        /// <param name="dtOficinas"></param>
        /// <param name="dtCCosto"></param>
        /// <returns></returns>
        public bool BorrarCCostoOficinas(DataTable dtOficinas, DataTable dtCCosto)
        {
            // Offices and cost centres are handed over together in one call. Whether both
            // deletions are made as one unit is decided by the data layer.
            return adPlanM.BorrarCCostoOficinas(dtOficinas, dtCCosto);

        }

        /// <summary>
        /// Actualiza estado del plan
        /// </summary>
        /// <param name="dtPlanM"></param>
        /// <returns></returns>
        public bool ActualizarEst(DataTable dtPlanM)
        {
            return adPlanM.ActualizarEst(dtPlanM);
        }

        /// <summary>
        /// Busca los planes por parámetro
        /// </summary>
        /// <param name="columna"></param>
        /// <param name="buscar"></param>
        /// <returns></returns>
        public DataTable BuscarPlanM(string columna, string buscar, string fechaInic, string fechaFin, string usuario,
            string buscarTerminados)
        {
            // The date range, user and finished-plans flag are passed on as strings, so their
            // format is set by the data layer.
            return adPlanM.BuscarPlanM(columna, buscar, fechaInic, fechaFin, usuario, buscarTerminados);
        }

        /// <summary>
        /// Saca las clases
        /// </summary>
        /// <param name="compania"></param>
        /// <returns></returns>
        public DataTable sacarClases(string compania)
        {
            return adPlanM.sacarClases(compania);
        }

        /// <summary>
        /// Saca líneas
        /// </summary>
        /// <param name="clase"></param>
        /// <returns></returns>
        public DataTable sacarLineas(string compania, string clase)
        {
            return adPlanM.sacarLineas(compania, clase);
        }

        /// <summary>
        /// Saca los artículos por línea y clase
        /// </summary>
        /// <param name="clase"></param>
        /// <returns></returns>
        public DataTable sacarArticulosLineaClase(string compania, string linea, string clase, string columna,
            string descripcion)
        {
            // Search column and text are passed through for further filtering within the given
            // line and class.
            return adPlanM.sacarArticulosLineaClase(compania, linea, clase, columna, descripcion);
        }

        /// <summary>
        /// Saca oficinas
        /// </summary>
        /// <returns></returns>
        public DataTable sacarOficinas(string compania, string sucursal, string provincia, string canton, string strFranquicia)
        {
            // Office lookup filtered by company, branch, province, canton and franchise. All
            // filters are strings, passed as given.
            return adPlanM.sacarOficinas(compania, sucursal, provincia, canton, strFranquicia);
        }
        
        /// <summary>
        /// Obtiene la estructura de la tabla Plan_Mercadeo_Dist_Ofic
        /// </summary>
        /// <returns></returns>
        public DataTable sacarEstrOficinas()
        {
            return adPlanM.sacarEstrOficinas();
        }

        /// <summary>
        /// Saca los artículos
        /// </summary>
        /// <returns></returns>
        public DataTable sacarArticulos(string compania, string columna, string valor)
        {
            return adPlanM.sacarArticulos(compania, columna, valor);
        }

        /// <summary>
        /// Saca la estructura de Plan_Mercadeo_DetMecanica
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <param name="idPlanM"></param>
        /// <returns></returns>
        public DataTable sacarEstrDetMecanica(string abreviatura, string idPlanM)
        {
            return adPlanM.sacarEstrDetMecanica(abreviatura, idPlanM);
        }

        /// <summary>
        /// Saca la sucursal por plan
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <returns></returns>
        public DataTable sacarSucursalTP(string abreviatura, string compania)
        {
            return adPlanM.sacarSucursalTP(abreviatura, compania);
        }

        /// <summary>
        /// Sacar estructura de la tabla temporal donde se asignan los artículos
        /// </summary>
        /// <returns></returns>
        public DataTable sacarEstAsigArt()
        {
            // Gets the empty structure of the temporary table that holds article assignments.
            return adPlanM.sacarEstAsigArt();
        }

        public DataTable sacarTodosDetMecanica()
        {
            return adPlanM.sacarTodosDetMecanica();
        }

        /// <summary>
        /// Busca los planes de mercadeo con su detalle de mecánica
        /// </summary>
        /// <returns></returns>
        public DataTable SacarTodosPlanMercadeoDetMec(string columna, string buscador)
        {
            // The column and search text are handed to the data layer unchecked.
            return adPlanM.SacarTodosPlanMercadeoDetMec(columna, buscador);
        }

        /// <summary>
        /// Saca los planes de mercadeo con su detalle de mecánica por rango de fechas
        /// </summary>
        /// <returns></returns>
        public DataTable SacarPlanMercadeoDetMecFecha(string fechaInic, string fechaFin)
        {
            return adPlanM.SacarPlanMercadeoDetMecFecha(fechaInic, fechaFin);
        }
        /// <summary>
        /// Obtiene la estructura de pres. para la modificacion
        /// </summary>
        /// <returns></returns>
        public DataTable SacarEstrPre()
        {
            return adPlanM.SacarEstrPre();
        }

        /// <summary>
        /// Obtiene el presupuesto de acuerdo al plan
        /// </summary>
        /// <param name="abr"></param>
        /// <param name="numPlan"></param>
        /// <returns></returns>
        public DataTable SacarPresupuesto(string abr, string numPlan)
        {
            return adPlanM.SacarPresupuesto(abr, numPlan);
        }

        /// <summary>
        /// Saca los auspicios del plan
        /// </summary>
        /// <param name="abreviatura"></param>
        /// <param name="idPlanM"></param>
        /// <returns></returns>
        public DataTable sacarAuspicios(string abreviatura, string idPlanM)
        {
            return adPlanM.sacarAuspicios(abreviatura, idPlanM);
        }

        /// <summary>
        /// Obtiene la estructura de Ausp para la modificacion
        /// </summary>
        /// <returns></returns>
        public DataTable sacarEstrAusp()
        {
            return adPlanM.sacarEstrAusp();
        }

        /// <summary>
        /// Saca los Centros de costo de la oficina
        /// </summary>
        /// <param name="codOficina"></param>
        /// <returns></returns>
        public DataTable sacarCentrosCosto(string codOficina)
        {
            return adPlanM.sacarCentrosCosto(codOficina);
        }
        
        /// <summary>
        /// Obtiene la estructura de centros costo
        /// </summary>
        /// <param name="abr"></param>
        /// <param name="idPlanM"></param>
        /// <returns></returns>
        public DataTable EstrCentrosCosto(string abr, string idPlanM)
        {
            // Despite the name, this method takes plan keys, so it may return existing rows and
            // not only an empty structure.
            return adPlanM.EstrCentrosCosto(abr, idPlanM);
        }

        /// <summary>
        /// Saca la Evaluacion del los planes y la distribucion
        /// </summary>
        /// <param name="abr"></param>
        /// <param name="idPlanM"></param>
        /// <returns></returns>
        public DataTable SacarIndValuacion(string abr, string idPlanM)
        {
            return adPlanM.SacarIndValuacion(abr, idPlanM);
        }

        /// <summary>
        /// Saca la distribución por oficinas
        /// </summary>
        /// <param name="abr"></param>
        /// <param name="idPlanM"></param>
        /// <returns></returns>
        public DataTable SacarOffice(string abr, string idPlanM)
        {
            return adPlanM.SacarOffice(abr, idPlanM);
        }

        /// <summary>
        /// Obtiene el total de la diferencia del presupuesto
        /// </summary>
        /// <param name="abr"></param>
        /// <param name="idPlanM"></param>
        /// <returns></returns>
        public DataTable TotalCtasPres(string abr, string idPlanM)
        {
            return adPlanM.TotalCtasPres(abr, idPlanM);
        }

        public DataTable sacarEstrDitrGasto(string Abr, string idPlan)
        {
            return adPlanM.sacarEstrDitrGasto(Abr, idPlan);
        }

        public DataTable sacarEstrDetGasto (string Abr, string idPlan)
        {
            return adPlanM.sacarEstrDetGasto(Abr, idPlan);
        }

        /// <summary>
        /// Expense-distribution codes are counted per company, abbreviation and plan.
        /// </summary>
        public long SacarCodDistrgasto(string compania, string abreviatura, string IdPlan)
        {
            return adPlanM.SacarCodDistrgasto(compania, abreviatura, IdPlan);
        }

        /// <summary>
        /// Cost centres are limited to one warehouse within a plan.
        /// </summary>
        public DataTable sacarCCostoBodega(string Abr, string idPlan, string idBodega)
        {
            return adPlanM.sacarCCostoBodega(Abr, idPlan, idBodega);
        }

        public bool guardarDistGasto (DataTable dtDistgasto, DataTable dtDetGasto)
        {
            // The distribution and detail tables are passed together so the data layer gets both
            // in one call.
            return adPlanM.guardarDistGasto(dtDistgasto, dtDetGasto);
        }

        /// <summary>
        /// Saca las zonas con provincias
        /// </summary>
        /// <returns></returns>
        public DataTable sacarZonas()
        {
            return adPlanM.sacarZonas();
        }

        /// <summary>
        /// Saca las ciudades para ser válidar
        /// </summary>
        /// <param name="provincia"></param>
        /// <returns></returns>
        public DataTable sacarCiudades(string provincia)
        {
            return adPlanM.sacarCiudades(provincia);
        }

        /// <summary>
        /// Saca las líneas del plan para visualizar
        /// </summary>
        /// <returns></returns>
        public DataTable sacarVLineas(string Abr, string idPlan)
        {
            return adPlanM.sacarVLineas(Abr, idPlan);
        }

        /// <summary>
        /// Saca las clases del plan para visualizar
        /// </summary>
        /// <returns></returns>
        public DataTable sacarVClases(string Abr, string idPlan)
        {
            return adPlanM.sacarVClases(Abr, idPlan);
        }

        /// <summary>
        /// Saca los segmentos del plan para visualizar
        /// </summary>
        /// <returns></returns>
        public DataTable sacarVSegmentos(string Abr, string idPlan)
        {
            return adPlanM.sacarVSegmentos(Abr, idPlan);
        }

        /// <summary>
        /// Saca los artículos del plan para visualizar
        /// </summary>
        /// <returns></returns>
        public DataTable sacarVArticulos(string Abr, string idPlan)
        {
            return adPlanM.sacarVArticulos(Abr, idPlan);
        }

        public DataTable SacarMarcas(string compania)
        {
            return adPlanM.SacarMarcas(compania);
        }

        public DataTable SacarPlanMercadeoAbr(string abreviatura)
        {
            return adPlanM.SacarPlanMercadeoAbr(abreviatura);
        }

        public DataTable SacarPlanMercadeoAutMec(string abreviatura)
        {
            return adPlanM.SacarPlanMercadeoAutMec(abreviatura);
        }
        
        /// <summary>
        /// SacarFacturasPlan, MostrarFacturas and SacarDetallesFacturasPlan take the same three
        /// keys but call different data-layer queries.
        /// </summary>
        public DataTable SacarFacturasPlan(string abreviatura, string numPlan, string numFact)
        {
            return adPlanM.SacarFacturasPlan(abreviatura, numPlan, numFact);
        }

        public DataTable MostrarFacturas(string abreviatura, string numPlan, string numFact)
        {
            return adPlanM.MostrarFacturas(abreviatura, numPlan, numFact);
        }

        public DataTable SacarDetallesFacturasPlan(string abreviatura, string numPlan, string numFact)
        {
            return adPlanM.SacarDetallesFacturasPlan(abreviatura, numPlan, numFact);
        }

        /// <summary>
        /// Looks up an invoice by number and date. The date is a string in the data layer's format.
        /// </summary>
        public DataTable SacarFacturasLisa(string numFactura, string fechaFact)
        {
            return adPlanM.SacarFacturasLisa(numFactura, fechaFact);
        }

        public bool guardarFacturas(DataTable dtFacturas, DataTable dtDetalles)
        {
            // Headers and details go together in a single call, both when saving and when deleting
            // below.
            return adPlanM.guardarFacturas(dtFacturas, dtDetalles);
        }

        public bool borrarFacturas(DataTable dtFacturas, DataTable dtDetalles)
        {
            return adPlanM.borrarFacturas(dtFacturas, dtDetalles);
        }
    }
}
