/*
 * Serves lookups, searches and saves by forwarding every call to one ADLabEstrategicos created
 * from the "PlanMercadeo"/"CONEXIONBDDPM" keys and returning its DataTable or bool unchanged.
 * Callers usually read structures or amounts first and then pass filled tables to guardarLabEstr
 * or guardarLabEstrN. No state is kept here other than that shared data-access object.
 */
using LogicaDatos;
using System.Data;

namespace LogicaNegocios
{
    public class ADMLabEstrategicos
    {
        private ADLabEstrategicos adLabEstr = new ADLabEstrategicos("PlanMercadeo", "CONEXIONBDDPM");

        /// <summary>
        /// The column name and search value are plain strings, and ADLabEstrategicos decides which
        /// columns it accepts.
        /// </summary>
        public DataTable SacarProveedores(string columna, string datoBuscar)
        {
            return adLabEstr.SacarProveedores(columna, datoBuscar);
        }

        public DataTable SacarLabEstra(string numidproveedor, string anio_vigen)
        {
            return adLabEstr.SacarLabEstra(numidproveedor, anio_vigen);
        }

        public DataTable SacarMontoTP(string numidproveedor, string anio_vigen, string abreviatura)
        {
            return adLabEstr.SacarMontoTP(numidproveedor, anio_vigen, abreviatura);
        }

        /// <summary>
        /// Four tables are forwarded in fixed positions. Swapping dtKardex and auxKardex would
        /// still compile, since both are DataTable, but would hand them to the data layer in the
        /// wrong roles.
        /// </summary>
        public bool guardarLabEstr(DataTable dtLabEst, DataTable dtMonto, DataTable dtKardex, 
            DataTable auxKardex)
        {
            return adLabEstr.guardarLabEstr(dtLabEst,dtMonto,dtKardex, auxKardex);
        }

        /// <summary>
        /// Saves from the single dtLabEst table, without the amount or kardex tables that
        /// guardarLabEstr takes.
        /// </summary>
        public bool guardarLabEstrN(DataTable dtLabEst)
        {
            return adLabEstr.guardarLabEstrN(dtLabEst);
        }

        public DataTable BuscarLabEstra(string columna, string buscar)
        {
            return adLabEstr.BuscarLabEstra(columna, buscar);
        }

        public DataTable SacarMontoLabEstra(string num_idproveedor, string anioVigencia)
        {
            return adLabEstr.SacarMontoLabEstra(num_idproveedor, anioVigencia);
        }

        public DataTable SacarProveedoresddl(string anioV)
        {
            return adLabEstr.SacarProveedoresddl(anioV);
        }

        public DataTable SacarProveedoresEstddl(string anioV, string Abr)
        {
            return adLabEstr.SacarProveedoresEstddl(anioV, Abr);
        }

        /// <summary>
        /// The argument order is idprov, abreviatura, anio, unlike SacarMontoTP and SacarINMontoTP,
        /// which take the year before the abbreviation; it is forwarded in this order.
        /// </summary>
        public DataTable sacarMontoTPlan(string idprov, string abreviatura, string anio)
        {
            return adLabEstr.sacarMontoTPlan(idprov, abreviatura, anio);
        }


        public DataTable SacarLabsEstrategicos(string numidproveedor, string anio_vigen)
        {
            return adLabEstr.SacarLabsEstrategicos(numidproveedor, anio_vigen);
        }

        public DataTable SacarINMontoTP(string numidproveedor, string anio_vigen, string abreviatura)
        {
            return adLabEstr.SacarINMontoTP(numidproveedor, anio_vigen,abreviatura);
        }

    }
}
