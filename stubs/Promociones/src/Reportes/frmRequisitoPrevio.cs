// Stand-in for the promotion engine's list of what promotions require first: the cashier ticks what is held.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Promociones.Reportes
{
    /// <summary>
    /// Lists the promotions that require something first (requisitos: idpromociones, nombrepromocion, requisito,
    /// poseerequisito); the cashier ticks what the customer holds, and each coupon article of a promotion is
    /// marked TieneCupon "S" when it is held, else "N".
    /// </summary>
    public class frmRequisitoPrevio : Form
    {
        public frmRequisitoPrevio(DataTable dtArticulosCupon, DataTable dtPremios, DataTable dtPromociones, DataTable dtPromocionesRequisitos, DataTable requisitos)
        {
            Text = "Requisitos de promociones";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 300);
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, DataSource = requisitos };
            Button btnAceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(grid);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            FormClosed += (s, e) =>
            {
                grid.EndEdit();
                foreach (DataRow requisito in requisitos.Rows)
                {
                    bool posee = requisito["poseerequisito"] is bool && (bool)requisito["poseerequisito"];
                    foreach (DataRow articulo in dtArticulosCupon.Rows)
                        if (articulo["idpromociones"].ToString() == requisito["idpromociones"].ToString())
                            articulo["TieneCupon"] = posee ? "S" : "N";
                }
            };
        }
    }
}
