// Replacement for the consumption-order web service ws_ordenconsumo (ws_ordenconsumo/wsordenconsumo.asmx), whose server
// is not in the tree: the searches that the dialogs of App_WinDevProv make through its client
// (ws_ordenconsumo.wsordenconsumoSoap; SOAP document/literal, namespace http://tempuri.org/), on the warehouse's ERP
// database (setting PLBODEGA/CONEXIONBDDREC): the offices' warehouses (tbl_bodegas), and a warehouse's articles with
// their stock, handed on to 043's article search (clsConsultas.getArticulos).
using System.Data;
using System.Web.Services;
using EasySoft.LogicaDatos;
using RecepcionTraspasos;

namespace WsOrdenConsumo
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class wsordenconsumo : WebService
    {
        /// <summary>The warehouses of the office, or of every other office when it comes after "-" ("-001": all but 001).</summary>
        [WebMethod]
        public DataTable ObtenerBodegas(string oficina)
        {
            bool otras = oficina.StartsWith("-");
            DataTable bodegas = ADParametros.Consultar(new ADGenerico("PLBODEGA", "CONEXIONBDDREC"), "tbl_bodegas",
                "SELECT idbodega, Nombre AS nombrebodega, Compania AS compania, Sucursal AS sucursal, Oficina AS oficina FROM tbl_bodegas"
                + " WHERE Oficina " + (otras ? "<>" : "=") + " @p0 ORDER BY Oficina, idbodega", otras ? oficina.Substring(1) : oficina);
            if (bodegas == null)
                throw new DataException("No se pudieron leer las bodegas de la oficina " + oficina);
            return bodegas;
        }

        /// <summary>The warehouse's articles whose code starts with valor (tipo "CODIGO") or whose description holds it (tipo "DESCRIPCION").</summary>
        [WebMethod]
        public DataTable ObtenerArticulos(string idbodega, string tipo, string valor)
        {
            DataTable articulos = tipo.Equals("CODIGO") ? clsConsultas.getArticulos(valor, "", "", "", idbodega) : clsConsultas.getArticulos("", "", valor, "", idbodega);
            articulos.TableName = "tbl_articulos";
            return articulos;
        }
    }
}
