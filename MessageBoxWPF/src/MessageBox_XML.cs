using System.Windows.Forms;

namespace MessageBoxWPF
{
    /// <summary>
    /// The maker's message box. It was a WPF window; WPF does not run here and its callers are
    /// WinForms screens, so the message is shown through WinForms' MessageBox. The answer is the name
    /// of the button pressed: "ACEPTAR" or "CANCELAR".
    /// </summary>
    public static class MessageBox_XML
    {
        public enum LOGO { INFORMACION, ERROR, PREGUNTA }

        public enum BOTONES { ACEPTAR, ACEPTARCANCELAR }

        public static string WPF_MessageBox(string mensaje, string titulo, LOGO logo, BOTONES botones)
        {
            MessageBoxIcon icono = logo == LOGO.ERROR ? MessageBoxIcon.Error
                : logo == LOGO.PREGUNTA ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            DialogResult respuesta = MessageBox.Show(mensaje, titulo,
                botones == BOTONES.ACEPTAR ? MessageBoxButtons.OK : MessageBoxButtons.OKCancel, icono);
            return respuesta == DialogResult.Cancel ? "CANCELAR" : "ACEPTAR";
        }
    }
}
