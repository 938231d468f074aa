using System.Windows.Forms;

namespace modControles
{
    /// <summary>
    /// The maker's text box of the screens (042's validator, 016's payment screens). Only the members
    /// that its callers use are here.
    /// </summary>
    public class crtTextBox : TextBox
    {
        /// <summary>The kind of text the box takes (016's designers set one per box).</summary>
        public enum TipoTB { Texto, TEXTO_MUTILINEA, Alfabetico, SoloAlfab, SoloAlfabético, Numerico, SoloNumeros, Entero, ENTERO, NumEntero, SoloEnteros, CEDULA, TELEFONO, NUMEROS_PUNTOS, Decimal, Decimales, DecimalPositivo, NumDecimal, SoloNumDecimal, ECONOMICO }

        public enum ValidationModes { None, Ninguno, NO_VALIDA, Basic, Locked }

        /// <summary>What the box takes: keys that do not fit the kind are dropped as they are typed.</summary>
        public TipoTB TIPOTEXTBOX { get; set; }

        public ValidationModes ValidationMode { get; set; }

        public string ValidationText { get; set; }

        /// <summary>The box's text, under the name the payment screens use.</summary>
        public string Texto
        {
            get { return Text; }
            set { Text = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!char.IsControl(c))
            {
                switch (TIPOTEXTBOX)
                {
                    // The alphabetic boxes hold codes too (the withholding's receipt number, the head office's
                    // authorisation); ENTERO is the doctor's box (code or name) and the prescription's series: any text.
                    case TipoTB.Alfabetico:
                    case TipoTB.SoloAlfab:
                    case TipoTB.SoloAlfabético:
                        e.Handled = !(char.IsLetterOrDigit(c) || c == ' ');
                        break;
                    case TipoTB.Numerico:
                    case TipoTB.SoloNumeros:
                    case TipoTB.Entero:
                    case TipoTB.NumEntero:
                    case TipoTB.SoloEnteros:
                    case TipoTB.CEDULA:
                    case TipoTB.TELEFONO:
                        e.Handled = !char.IsDigit(c);
                        break;
                    case TipoTB.NUMEROS_PUNTOS:
                        e.Handled = !(char.IsDigit(c) || c == '.');
                        break;
                    case TipoTB.Decimal:
                    case TipoTB.Decimales:
                    case TipoTB.DecimalPositivo:
                    case TipoTB.NumDecimal:
                    case TipoTB.SoloNumDecimal:
                    case TipoTB.ECONOMICO:
                        bool separador = (c == '.' || c == ',') && Text.IndexOf('.') < 0 && Text.IndexOf(',') < 0;
                        bool signo = c == '-' && TIPOTEXTBOX == TipoTB.Decimal && SelectionStart == 0 && !Text.StartsWith("-");
                        e.Handled = !(char.IsDigit(c) || separador || signo);
                        break;
                }
            }
            base.OnKeyPress(e);
        }
    }
}
