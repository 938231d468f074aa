using System.Text.RegularExpressions;

namespace modClientes
{
    /// <summary>
    /// Checks a customer's contact data before invoicing: address, phones, e-mail and place of reference.
    /// VerificarDatos tells whether all of them are good and leaves true, in the field of each box, the ones
    /// that are not, for frm_clientes.pintarCajasConProblemas.
    /// </summary>
    public class clsValidarClientes
    {
        public bool txtdireccion, txttelefono1, txttelefono2, txtprovincia, txtcorreo;

        /// <summary>
        /// The address must be given (not "S/N"), the first phone 7 to 10 digits, the second empty or the same,
        /// the e-mail empty or name@domain; with exigeReferencia "S" the place of reference must be chosen (not 0).
        /// </summary>
        public bool VerificarDatos(string direccion, string telefono1, string telefono2, string email, string referencia, string exigeReferencia, int tipo)
        {
            direccion = (direccion ?? "").Trim();
            telefono2 = (telefono2 ?? "").Trim();
            email = (email ?? "").Trim();
            referencia = (referencia ?? "").Trim();
            txtdireccion = direccion == "" || direccion.ToUpper() == "S/N";
            txttelefono1 = !Regex.IsMatch((telefono1 ?? "").Trim(), @"^\d{7,10}$");
            txttelefono2 = telefono2 != "" && !Regex.IsMatch(telefono2, @"^\d{7,10}$");
            txtcorreo = email != "" && !Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
            txtprovincia = exigeReferencia == "S" && (referencia == "" || referencia == "0");
            return !(txtdireccion || txttelefono1 || txttelefono2 || txtcorreo || txtprovincia);
        }
    }
}
