/*
 * Every call builds a new LD_Seguridad("PUNTOVENTA", "CONPVEASY") and returns its answer
 * unchanged; no state is kept and exceptions pass through.
 */
using System;
using System.Data;
using LogicaDatos_PV;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// Business class over LD_Seguridad of the point-of-sale database: each call is handed on to it.
    /// </summary>
    public class LN_Seguridad
    {
        /// <summary>
        /// Returns an object array from the data layer as is; its length and element types are not
        /// checked here.
        /// </summary>
        public object[] DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").DatosBDD_LOGIN_PASSWORD(App, Clave);
        }

        public DataTable EjecutarSQL(string sql)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").EjecutarSQL(sql);
        }

        /// <summary>
        /// The one method in this class that returns a whole DataSet rather than a single table.
        /// </summary>
        public DataSet ObtenerAccesos(string Aplicacion, string usuario)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerAccesos(Aplicacion, usuario);
        }

        public DataTable ObtenerDatosCompania(string where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerDatosCompania(where);
        }

        public DataTable ObtenerDatosOficina(string where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerDatosOficina(where);
        }

        /// <summary>
        /// TOP comes before Where here, as it does in ObtenerSucursales.
        /// </summary>
        public DataTable ObtenerOficinas(string TOP, string Where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerOficinas(TOP, Where);
        }

        public DataTable ObtenerSucursales(string TOP, string Where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerSucursales(TOP, Where);
        }
    }
}
