// Replacement for the warehouse's web service ws_bodega (ws_bodega/ws_bodega.asmx), whose server is not in the tree: the
// operations that 043's pharmacy screens call through its client (ws_bodega.ws_bodegaSoap; SOAP document/literal,
// namespace http://tempuri.org/), on the head office's virtual transfers (VIRT_TRASPASOCAB, VIRT_TRASPASODET) that the
// warehouse sends to the pharmacies, read on the warehouse's ERP database (setting PLBODEGA/CONEXIONBDDREC) and saved
// through its business class Bodega.LogicaNegocios.LN_EASY. As the client's other services do, the caller gives the
// condition (Where) and the row limit (TOP) of the query; a transfer's folio and type go into its own as parameters.
using System.Data;
using System.Web.Services;
using Bodega.LogicaNegocios;
using EasySoft.LogicaDatos;

namespace WsBodega
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ws_bodega : WebService
    {
        /// <summary>The rows of tabla that Where finds, its values (@p0, @p1...) as parameters.</summary>
        static DataTable Consultar(string tabla, string TOP, string Where, params object[] valores)
        {
            ADGenerico easy = new ADGenerico("PLBODEGA", "CONEXIONBDDREC");
            DataTable dt = new DataTable(tabla);
            easy.ComandoSelect = ADParametros.Agregar(easy.CrearComando("select " + TOP + " * from " + tabla + " (nolock) " + (Where.Equals("") ? "" : "where " + Where), CommandType.Text), valores);
            easy.Recuperar(dt);
            return dt;
        }

        [WebMethod]
        public DataTable TraspasoCabeceraVirtual(string TOP, string Where)
        {
            return Consultar("VIRT_TRASPASOCAB", TOP, Where);
        }

        /// <summary>
        /// The transfer that Where finds: its header, and when it is one, its lines with something to send and their articles
        /// (TBL_ARTICULOS); the tables are empty when it finds none or several.
        /// </summary>
        [WebMethod]
        public DataTable[] TraspasoVirtual(string TOP, string Where)
        {
            DataTable cabecera = Consultar("VIRT_TRASPASOCAB", TOP, Where);
            DataTable detalle = new DataTable("VIRT_TRASPASODET");
            DataTable articulos = new DataTable("TBL_ARTICULOS");
            if (cabecera.Rows.Count == 1)
            {
                string lineas = "tr_fol = @p0 and tr_tipomov = @p1 and (trd_canf + trd_canff) > 0";
                detalle = Consultar("VIRT_TRASPASODET", TOP, lineas, cabecera.Rows[0]["tr_fol"], cabecera.Rows[0]["tr_tipomov"]);
                articulos = Consultar("TBL_ARTICULOS", TOP, "codigo in (select PR_COD from VIRT_TRASPASODET where " + lineas + ")", cabecera.Rows[0]["tr_fol"], cabecera.Rows[0]["tr_tipomov"]);
            }
            else
                cabecera = new DataTable("VIRT_TRASPASOCAB");
            return new DataTable[] { cabecera, detalle, articulos };
        }

        /// <summary>Saves the changed rows of the transfer's header and then of its lines: "OK", or the error.</summary>
        [WebMethod]
        public string ModificarTraspasoVirtual(DataTable dtCabecera, DataTable dtDetalle)
        {
            LN_EASY easy = new LN_EASY();
            string resultado = easy.GrabarTabla(dtCabecera).ToString();
            return resultado.Equals("OK") ? easy.GrabarTabla(dtDetalle).ToString() : resultado;
        }
    }
}
