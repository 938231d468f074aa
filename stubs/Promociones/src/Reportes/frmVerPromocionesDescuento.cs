// Stand-in for the promotion engine's list of the discounts that the sale's promotions give.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Promociones.Reportes
{
    /// <summary>Shows the cashier the discounts that the sale's promotions give, one row per article.</summary>
    public class frmVerPromocionesDescuento : Form
    {
        public frmVerPromocionesDescuento(DataTable descuentos)
        {
            Text = "Promociones con descuento";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 300);
            KeyPreview = true;
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = descuentos };
            Button btnAceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(grid);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            CancelButton = btnAceptar;
        }
    }
}
