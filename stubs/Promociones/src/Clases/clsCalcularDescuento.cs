// Stand-in for the promotion engine's discounts: an article keeps the percentage it is given; none accumulate.
using System.Collections.Generic;
using System.Data;

namespace Promociones.Clases
{
    /// <summary>Discounts of the promotions: the single percentage an article gets, and the accumulated prizes.</summary>
    public class clsCalcularDescuento
    {
        public clsCalcularDescuento()
        {
        }

        public clsCalcularDescuento(string ip, string usuario, string oficina, string sucursal)
        {
        }

        public decimal porcentajeUnico(DataSet tablas, string codigoArticulo, string clase, string linea, string nivel, string cedula, decimal porcentaje, string idPromociones)
        {
            return porcentaje;
        }

        public List<string> verPromocionesAcumuladas(List<string> codigos)
        {
            return new List<string>();
        }
    }
}
