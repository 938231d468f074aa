/*
 * Reads transfer headers and details by passing the table name, the TOP value and the Where text
 * unchanged to LN_GENERAL.Obtener, using the connection that LN_GENERAL.Wms() returns.
 */
using System.Data;

namespace Bodega.LogicaNegocios
{
    /// <summary>The warehouse's transfers (TRASPASOCAB, TRASPASODET) on its WMS database.</summary>
    public class LN_Traspasos
    {
        public DataTable ObtenerTraspasosCabecera(string TOP, string Where)
        {
            return LN_GENERAL.Obtener(LN_GENERAL.Wms(), "TRASPASOCAB", TOP, Where);
        }

        public DataTable ObtenerTraspasosDetalle(string TOP, string Where)
        {
            return LN_GENERAL.Obtener(LN_GENERAL.Wms(), "TRASPASODET", TOP, Where);
        }
    }
}
