/*
 * Gives callers general queries (raw SQL, offices, stock, users) by handing each call to one
 * ADMGENERAL data object built from the connection string and returning its DataTable as is. The
 * constructor has to run first, because every method uses that object.
 */
using System.Data;
using System.Data.SqlClient;
using LogicaDatosTransf;

namespace LogicaNegociosAdmGrupos
{
    public class ANMGENERAL
    {
        LogicaDatosTransf.ADMGENERAL admGeneral;
        string strConexion = "";

        #region Constructor de la clase
        public ANMGENERAL(string connecionString)
        {
            strConexion = connecionString;
            admGeneral = new LogicaDatosTransf.ADMGENERAL(strConexion);
        }
        #endregion

        public DataTable ejecutarSql(string sql)
        {
            return admGeneral.ejecutarSql(sql);
        }

        public DataTable obtenerOficina()
        {
            return admGeneral.obtenerOficinas();
        }

        public DataTable obtenerStock(string codigo, string sucursal, string oficina)
        {
            return admGeneral.obtenerStock(codigo, sucursal, oficina);
        }
        public DataTable obtenerUsuarios(string ip, string sucursal, string oficina)
        {
            return admGeneral.obtenerUsuarios(ip, sucursal, oficina);
        }

    }
}
