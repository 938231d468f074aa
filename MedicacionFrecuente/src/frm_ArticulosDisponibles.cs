using System.Data;
using System.Windows.Forms;

namespace MedicacionFrecuente
{
    /// <summary>Frequent medication: the articles a customer may redeem for the ones bought.</summary>
    public class frm_ArticulosDisponibles : Form
    {
        public bool EsFacturaCanjeMF { get; set; }
        public bool EsFacturaCompraMF { get; set; }
        public bool ConsultaMF { get; set; }
        public bool aplicaConsentimiento;
        public int ValorConsentimiento;
        public bool productosNovartis;
        public bool esClienteNuevo;

        public frm_ArticulosDisponibles()
        {
        }

        public frm_ArticulosDisponibles(bool esPedido, string ipServidor)
        {
        }

        public string TienePromocionesImprimir(DataTable articulos)
        {
            return "NO";
        }

        public string PuedeCanjear(DataTable articulos, string tipoId, string numeroId, string bodega)
        {
            return "NO";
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
