using System.Data;
using System.Windows.Forms;

namespace MedicacionFrecuente
{
    /// <summary>Frequent medication: the articles a customer may redeem for the ones bought.</summary>
    public class frm_ArticulosDisponibles : Form
    {
        public bool EsFacturaCanjeMF { get; set; }
        public bool EsFacturaCompraMF { get; set; }

        public frm_ArticulosDisponibles()
        {
        }

        public frm_ArticulosDisponibles(bool esPedido, string ipServidor)
        {
        }

        public int SacarNroReimpresiones(DataTable articulos)
        {
            return 0;
        }

        public void Mostrar_Productos(string oficina, string oficinaCanje, string tipoId, string numeroId, string documento, DataTable articulos, string esCanje, string usuario, string conexionMF)
        {
        }

        public DataTable Promocion_Imprimir()
        {
            return new DataTable();
        }

        public DataTable Productos_Facturar()
        {
            return new DataTable();
        }

        public DataTable Facturas_Modificar(string usuario)
        {
            return new DataTable();
        }
    }
}
