/*
 * Gathers general point-of-sale services behind one class. These cover a date, generic SQL, table
 * reads, offices, companies, branches, cancellation tables, payment forms, cards and pouch
 * documents. Each method builds a new data object with "PUNTOVENTA" and "CONPVEASY" and returns
 * its result. Office, company and branch reads and DatosBDD_LOGIN_PASSWORD go to LD_Seguridad, and
 * everything else goes to LD_GENERAL. DatosEsyCash alone uses no data object and reads AccessPoint
 * with whatever application and key the caller gives.
 */
using System;
using System.Data;
using LogicaDatos_PV;
using EasySoft.Util;

namespace LogicaNegocios_PV
{
    /// <summary>
    /// General business class of the point of sale: date, generic SQL, offices, payment forms, cards and document pouches. What LD_Seguridad already reads is handed on to it, the rest to LD_GENERAL; the EasyCash data is the
    /// program's parameter of that application and key.
    /// </summary>
    public class LN_GENERAL
    {
        public DateTime ObtenerFecha()
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerFecha();
        }

        /// <summary>
        /// Returns the int from LD_GENERAL unchanged; the sql text is passed as given, with no
        /// check here.
        /// </summary>
        public int EjecutarNonQuery(string sql)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").EjecutarNonQuery(sql);
        }

        /// <summary>
        /// Unlike LN_Articulos.EjecutarConsulta, the caller names the result table here.
        /// </summary>
        public DataTable EjecutarSQL(string sql, string NameTable)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").EjecutarSQL(sql, NameTable);
        }

        public DataTable ObtenerDatos(string TableName, string Top, string Where)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerDatos(TableName, Top, Where);
        }

        /// <summary>
        /// App and Clave are supplied by the caller, so this can read any parameter pair, not only
        /// the pair the other methods here use.
        /// </summary>
        public string DatosEsyCash(string App, string Clave)
        {
            return AccessPoint.GetParametro(App, Clave);
        }

        public DataTable ObtenerDatosOficina(string where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerDatosOficina(where);
        }

        public DataTable ObtenerDatosCompania(string where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerDatosCompania(where);
        }

        /// <summary>
        /// Returns the object array from LD_Seguridad untouched; this class does not fix the number
        /// or order of its entries.
        /// </summary>
        public object[] DatosBDD_LOGIN_PASSWORD(string App, string Clave)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").DatosBDD_LOGIN_PASSWORD(App, Clave);
        }

        public DataTable ObtenerSucursales(string TOP, string Where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerSucursales(TOP, Where);
        }

        public DataTable ObtenerOficinas(string TOP, string Where)
        {
            return new LD_Seguridad("PUNTOVENTA", "CONPVEASY").ObtenerOficinas(TOP, Where);
        }

        public DataSet ObtenerTablasAnulacion(string TOP, string Where)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerTablasAnulacion(TOP, Where);
        }

        /// <summary>
        /// Takes a DataSet of tables, such as one read through ObtenerTablasAnulacion, and returns
        /// the string from LD_GENERAL unchanged.
        /// </summary>
        public string AnularFacturar(DataSet Tablas)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").AnularFacturar(Tablas);
        }

        public DataTable ObtenerFormaPago(string TOP, string Where)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerFormaPago(TOP, Where);
        }

        public DataTable ObtenerTarjetas(string TOP, string Where)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerTarjetas(TOP, Where);
        }

        public DataTable ObtenerDesgloseCanc(string Where)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerDesgloseCanc(Where);
        }

        public DataTable SacarOficinaFranquiciado()
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").SacarOficinaFranquiciado();
        }

        public string GrabarOficinas(DataSet dsOficina)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").GrabarOficinas(dsOficina);
        }

        public DataTable ObtenerTipoDocumentoEnvioMatriz(bool todos)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerTipoDocumentoEnvioMatriz(todos);
        }

        public DataTable ObtenerDeparatamento(bool todos)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerDeparatamento(todos);
        }

        public DataTable ObtenerAreas(string oficina, bool todos)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerAreas(oficina, todos);
        }

        /// <summary>
        /// Returns the int straight from LD_GENERAL, with no default substituted here.
        /// </summary>
        public int ObtenerCodigoDocumentoValija()
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerCodigoDocumentoValija();
        }

        /// <summary>
        /// top is an int here, unlike the string TOP taken by the other list methods in this class.
        /// </summary>
        public DataTable ObtenerDocumentoValija(int top, string id)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerDocumentoValija(top, id);
        }

        /// <summary>
        /// All six filters are strings forwarded in declared order; none is checked for null or
        /// empty here.
        /// </summary>
        public DataTable ObtenerDocumentosValijasParametrizados(string idtipoDocumento, string codigodepartamento, string codigoarea, string cedularesponsable, string nombreDocumento, string idDocumentoValija)
        {
            return new LD_GENERAL("PUNTOVENTA", "CONPVEASY").ObtenerDocumentosValijasParametrizados(idtipoDocumento, codigodepartamento, codigoarea, cedularesponsable, nombreDocumento, idDocumentoValija);
        }
    }
}
