// Stand-in for the promotion engine's dialog of the prizes won: an empty form that confirms none.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Promociones.PremiosGanados
{
    /// <summary>The prizes that the sale's promotions give; the cashier confirms them.</summary>
    public class frmPremiosGanados : Form
    {
        public DataGridView dtDetalleFact;
        public string formapago = "";
        public string cedulaCliente = "";
        public DataTable dtResultadoCupoPromociones = new DataTable();
        public DataTable dtPromocionesCupon = new DataTable();
        public DataTable dtPremiosConfirmadosTarjetas = new DataTable();
        public bool acepto;
        public DataTable dtPremiosConfirmados = new DataTable();
        public DataTable dtPremiosConfirmadosIva = new DataTable();
        public DataTable dtPremiosConfirmadosCupon = new DataTable();
        public string totalExtra = "0", pago = "0", cambio = "0";

        public frmPremiosGanados(DataSet premios, DataSet condiciones, DataTable resultado, DataTable cumplidas, DataTable conversion, DataSet tablas)
        {
            Text = "Premios ganados";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 300);
        }
    }
}
