// Stand-in for the maker's supervisor sign-in module ModuloLogin (AppLogin.clsLogin), which 016's cash dialog loads at run
// time to have a supervisor authorise a consumer-final sale through the sign-in web service WSEasyLogin (url_WS). The
// sign-in service is not rebuilt here: this stand-in signs nobody in, so the authorisation never passes by itself.
using System.Windows.Forms;

namespace AppLogin
{
    public class clsLogin
    {
        /// <summary>The address of the sign-in web service (WSEasyLogin.asmx) that the caller sets.</summary>
        public string url_WS = "";

        /// <summary>The user proposed by the caller; after ShowDialog, the supervisor signed in, or "" when none.</summary>
        public string LOGIN { get; set; }

        /// <summary>No supervisor can sign in here: LOGIN is left empty and the sign-in is refused.</summary>
        public DialogResult ShowDialog()
        {
            LOGIN = "";
            return DialogResult.Cancel;
        }
    }
}
