using System.Windows.Forms;

namespace modControles
{
    /// <summary>
    /// The maker's text box of the screens (042's validator, 016's payment screens). Only the members
    /// that its callers use are here.
    /// </summary>
    public class crtTextBox : TextBox
    {
    }
}
