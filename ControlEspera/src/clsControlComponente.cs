using System.Drawing;
using System.Windows.Forms;

namespace ControlEspera
{
    /// <summary>
    /// The wait box that a screen shows while its work runs on another thread. IniciarControl shows
    /// the message in a small modal window (the screen's own timer keeps ticking under it) until
    /// CerrarControl, which that timer calls when the work is done, closes it.
    /// </summary>
    public class clsControlComponente
    {
        private Form ventana;
        private Label lblMensaje;
        private bool cerrado = false;

        public clsControlComponente(string mensaje)
        {
            lblMensaje = new Label();
            lblMensaje.Dock = DockStyle.Fill;
            lblMensaje.TextAlign = ContentAlignment.MiddleCenter;
            lblMensaje.Font = new Font("Arial", 10F, FontStyle.Bold);
            lblMensaje.Text = mensaje;
            ventana = new Form();
            ventana.FormBorderStyle = FormBorderStyle.FixedDialog;
            ventana.ControlBox = false;
            ventana.ShowInTaskbar = false;
            ventana.StartPosition = FormStartPosition.CenterScreen;
            ventana.ClientSize = new Size(320, 90);
            ventana.Text = "Espere...";
            ventana.Controls.Add(lblMensaje);
        }

        /// <summary>Changes the message shown.</summary>
        public void CambiarLogo(string mensaje)
        {
            lblMensaje.Text = mensaje;
        }

        public void IniciarControl()
        {
            if (!cerrado)
                ventana.ShowDialog();
        }

        public void CerrarControl()
        {
            cerrado = true;
            ventana.Close();
        }
    }
}
