// Stand-in for the promotion engine's message: a promotion's title and text over its background image.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Promociones.Reportes
{
    /// <summary>
    /// A promotion's additional message: title and text, each in its font style, over the
    /// promotion's background image.
    /// </summary>
    public class frmMensajePromociones : Form
    {
        public string textoTitulo = "", textoTituloEstilo = "", textoMensaje = "", textoMensajeEstilo = "";
        public byte[] imagenFondoGuardar;

        public frmMensajePromociones()
        {
            Text = "Promociones";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(500, 300);
            Label lblTitulo = new Label { Dock = DockStyle.Top, Height = 50, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent };
            Label lblMensaje = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent };
            Button btnAceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(lblMensaje);
            Controls.Add(lblTitulo);
            Controls.Add(btnAceptar);
            AcceptButton = btnAceptar;
            CancelButton = btnAceptar;
            Load += (s, e) =>
            {
                lblTitulo.Text = textoTitulo;
                lblMensaje.Text = textoMensaje;
                lblTitulo.Font = Fuente(textoTituloEstilo, lblTitulo.Font);
                lblMensaje.Font = Fuente(textoMensajeEstilo, lblMensaje.Font);
                if (imagenFondoGuardar != null && imagenFondoGuardar.Length > 0)
                {
                    BackgroundImage = Image.FromStream(new MemoryStream(imagenFondoGuardar));
                    BackgroundImageLayout = ImageLayout.Stretch;
                }
            };
        }

        // The style as the font converter writes it ("Arial, 14pt, style=Bold"); else the label's own font.
        private static Font Fuente(string estilo, Font porDefecto)
        {
            try
            {
                return (Font)new FontConverter().ConvertFromInvariantString(estilo) ?? porDefecto;
            }
            catch
            {
                return porDefecto;
            }
        }
    }
}
