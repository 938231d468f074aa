/*
 * Checks WinForms inputs against an ErrorProvider. Each check either sets or clears the control's
 * error message and returns whether the value passes, so a form can combine the results. A
 * separate helper moves focus to the next control in tab order.
 */
using System;
using System.Windows.Forms;

namespace modControles
{
    public static class clsControlValidator
    {
        public static bool ErrorVacio(ref crtTextBox tb,ref ErrorProvider ep)
        {
            if (tb.Text.Length==0)
            {
                ep.SetError(tb,"Se requiere un valor");
                return false;
            }
            else
            {
                // An empty message clears the error icon left by an earlier failed check on this
                // box.
                ep.SetError(tb,"");
                return true;
            }
        }
        public static bool ErrorVacioTxtNormal(ref System.Windows.Forms.TextBox tb,ref ErrorProvider ep)
        {
            if (tb.Text.Length==0)
            {
                ep.SetError(tb,"Se requiere un valor");
                return false;
            }
            else
            {
                ep.SetError(tb,"");
                return true;
            }
        }
        public static bool ErrorVacioCB(ref System.Windows.Forms.ComboBox cb,ref ErrorProvider ep)
        {
            // A combo counts as empty when nothing is selected or when its text is the placeholder
            // prompt.
            if (cb.SelectedItem==null || cb.Text.Equals("[SELECCIONE UNA OPCIÓN]"))
            {
                ep.SetError(cb,"Seleccione una Opción");
                return false;
            }
            else
            {
                ep.SetError(cb,"");
                return true;
            }
           
        }
        public static void focus(Control ctrlFous,Form frm)
        {
            // Passing true finds the next control in tab order; when none is found, focus stays
            // where it is.
            Control siguiente = frm.GetNextControl(ctrlFous, true);
            if (siguiente != null)
                siguiente.Focus();
        }
    }
}
