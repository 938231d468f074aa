using System.Windows.Forms;

namespace PuntoVenta.Controles
{
    /// <summary>
    /// Text box for whole quantities: only digits and the editing keys are typed in.
    /// </summary>
    public class ctrTextBoxNumero : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
