// Stand-in for the promotion engine's barcode dialog: it asks for no barcode and takes the promotions met as they are.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Promociones.CodigoBarra
{
    /// <summary>Asks for the barcode of the promotions that validate by one; the rest of the promotions pass.</summary>
    public class frmIngresarCodigoBarra : Form
    {
        public DataSet dsTablasPromociones = new DataSet();
        public DialogResult resultado = DialogResult.No;
        public DataTable dtPromocionesCumplidas;

        public frmIngresarCodigoBarra(DataTable promociones, DataTable cumplidas)
        {
            dtPromocionesCumplidas = cumplidas.Copy();
            Text = "Promociones";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 300);
        }

        public void inicio_Promociones()
        {
        }

        public void FunSi()
        {
            resultado = DialogResult.Yes;
        }
    }
}
