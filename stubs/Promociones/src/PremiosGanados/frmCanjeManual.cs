// Stand-in for the promotion engine's redemption of accumulated prizes: an empty form that redeems none.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Promociones.PremiosGanados
{
    /// <summary>Redeems the customer's accumulated prizes.</summary>
    public class frmCanjeManual : Form
    {
        public DataTable dtClientes;
        public bool desdeFormasPago;
        public DataTable dtAcumulados;
        public DataTable dtPremiosSeleccionados = new DataTable();
        public DataTable dtPV_PROMOCIONES_MOVPREMIOS = new DataTable();
        public DataTable dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL = new DataTable();
        public DataTable dtPV_PROMOCIONES_MOVPREMIOS_DISP = new DataTable();

        public frmCanjeManual(string ip, string usuario, string oficina, string sucursal)
        {
            Text = "Canje de premios";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 300);
        }
    }
}
