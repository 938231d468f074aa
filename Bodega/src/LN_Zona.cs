using System.Data;

namespace Bodega.LogicaNegocios
{
    /// <summary>The delivery zones (ZONA) and the zone of each office (ASIGNACION_ZONA_TIENDA), on the WMS database.</summary>
    public class LN_Zona
    {
        public DataTable ObtenerZonasOficinas(string TOP, string Where)
        {
            return LN_GENERAL.Obtener(LN_GENERAL.Wms(), "ASIGNACION_ZONA_TIENDA", TOP, Where);
        }

        public DataTable ObtenerZona(string TOP, string Where)
        {
            return LN_GENERAL.Obtener(LN_GENERAL.Wms(), "ZONA", TOP, Where);
        }
    }
}
