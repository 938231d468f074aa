// Stand-in for the promotion engine's question whether the customer holds what a promotion requires first.
using System.Drawing;
using System.Windows.Forms;

namespace Promociones.Reportes
{
    /// <summary>Asks whether the customer holds what a promotion requires first (msg); YESNO is the answer.</summary>
    public class frmMensajeRequisitoPrevio : Form
    {
        public string msg = "";
        public DialogResult YESNO = DialogResult.No;

        public frmMensajeRequisitoPrevio()
        {
            Text = "Promociones";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 170);
            Label lblMensaje = new Label { Location = new Point(12, 12), Size = new Size(396, 110) };
            Button btnSi = new Button { Text = "Sí", Location = new Point(232, 130), DialogResult = DialogResult.Yes };
            Button btnNo = new Button { Text = "No", Location = new Point(320, 130), DialogResult = DialogResult.No };
            Controls.AddRange(new Control[] { lblMensaje, btnSi, btnNo });
            AcceptButton = btnSi;
            CancelButton = btnNo;
            Load += (s, e) => lblMensaje.Text = msg;
            FormClosed += (s, e) => YESNO = DialogResult == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
        }
    }
}
