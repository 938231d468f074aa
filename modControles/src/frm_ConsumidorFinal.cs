using System.Drawing;
using System.Windows.Forms;

namespace modControles
{
    /// <summary>
    /// The observation that a supervisor writes when a consumer-final sale passes the base that needs his
    /// authorisation (016's cash screen opens it after the supervisor signs in); handed back in observacionconsfinal.
    /// </summary>
    public class frm_ConsumidorFinal : Form
    {
        public string observacionconsfinal = "";

        private readonly TextBox txtObservacion = new TextBox();

        public frm_ConsumidorFinal()
        {
            Text = "Consumidor final";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 160);
            txtObservacion.Multiline = true;
            txtObservacion.Dock = DockStyle.Fill;
            Button btnAceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            btnAceptar.Click += (s, e) => observacionconsfinal = txtObservacion.Text.Trim();
            Controls.Add(txtObservacion);
            Controls.Add(btnAceptar);
            Controls.Add(new Label { Text = "Observación:", Dock = DockStyle.Top });
        }
    }
}
