// Replacement for the point-of-sale web service ws_pventa (ws_puntoventa/ws_pventa.asmx), whose server is
// not in the tree. The facades (034, 035, 017, 030, 041) call it for every method without a LOCAL branch.
// It has only the operations that the project's code calls, each under the name and signature of the
// generated clients (SOAP document/literal, namespace http://tempuri.org/, DataTables and DataSets as ASMX
// serializes them), and each does the real work: it hands on to the project's server-side class that its
// name shows (LN_Articulos_* -> LogicaNegocios_PV.LN_Articulos, ADMRP_* -> ADMRecepcionProxy, KP_RC_* ->
// KardexProxy, MF_* -> ADM_MF, ...), the class that the facade's LOCAL branch runs, or it runs the SQL it is
// given through those classes, on the databases of the settings (web.config: PuntoVenta/App.config's).
// The operations are grouped by the class they hand on to, one file per group (ws_pventa.*.cs).
using System.Data;
using System.Web.Services;
using LogicaNegocios_PV;

namespace WsPventa
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public partial class ws_pventa : WebService
    {
        /// <summary>The service's greeting, which 030 asks for to know that it answers.</summary>
        [WebMethod]
        public string HolaMundo()
        {
            return "Hola Mundo";
        }

        // Generic SQL: the statement that the facade builds, run on the point-of-sale database.

        [WebMethod]
        public DataTable EjecutarConsultaNombreTabla(string sql, string nombre_tabla)
        {
            return new LN_GENERAL().EjecutarSQL(sql, nombre_tabla);
        }

        [WebMethod]
        public DataTable LN_GENERAL_EjecutarSQL(string sql, string NameTable)
        {
            return new LN_GENERAL().EjecutarSQL(sql, NameTable);
        }

        [WebMethod]
        public int LN_GENERAL_EjecutarNonQuery(string sql)
        {
            return new LN_GENERAL().EjecutarNonQuery(sql);
        }

        /// <summary>The head office's database (013's Convenio_Farma, as the LOCAL branch).</summary>
        [WebMethod]
        public DataTable EjecutarConsultaMatriz(string sql)
        {
            return new Farma_Convenio.Convenio_Farma().EjecutarConsultaMatriz(sql);
        }

        /// <summary>Saves every table of the set in one transaction: "OK", or the error's message.</summary>
        [WebMethod]
        public string WS_GrabarDataSet(DataSet ds)
        {
            return new LN_CompensacionesOficina().GrabarDataSet(ds);
        }
    }
}
