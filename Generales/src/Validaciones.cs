using System;

namespace Generales
{
    /// <summary>
    /// The maker's checks of identity documents (Ecuador): a cédula of 10 digits, or a RUC of 13 (a person's
    /// cédula and its establishment, a private company's, or a public body's), each with its check digit.
    /// </summary>
    public class Validaciones
    {
        /// <summary>Whether the last document that validarDocumento checked is a public body's RUC (third digit 6).</summary>
        public bool publica;

        /// <summary>Whether the text is a cédula: ten digits, a province's code and its check digit.</summary>
        public bool validarCI(string cedula)
        {
            cedula = (cedula ?? "").Trim();
            return cedula.Length == 10 && validarDocumento(cedula) == "OK";
        }

        /// <summary>"OK" when the cédula or RUC is well formed and its check digit fits, else what is wrong.</summary>
        public string validarDocumento(string documento)
        {
            publica = false;
            documento = (documento ?? "").Trim();
            if (documento.Length != 10 && documento.Length != 13)
                return "El documento debe tener 10 o 13 dígitos";
            foreach (char c in documento)
                if (!char.IsDigit(c))
                    return "El documento solo debe tener dígitos";
            int provincia = int.Parse(documento.Substring(0, 2));
            if ((provincia < 1 || provincia > 24) && provincia != 30)
                return "El código de provincia no es válido";
            int tercero = documento[2] - '0';
            if (tercero < 6)
            {
                if (!DigitoModulo10(documento))
                    return "El dígito verificador no es válido";
                if (documento.Length == 13 && documento.Substring(10) == "000")
                    return "El número de establecimiento no es válido";
                return "OK";
            }
            if (documento.Length != 13)
                return "Una cédula no puede tener el tercer dígito mayor que 5";
            if (tercero == 9)
                return DigitoModulo11(documento, new int[] { 4, 3, 2, 7, 6, 5, 4, 3, 2 }) && documento.Substring(10) != "000" ? "OK" : "El RUC no es válido";
            publica = tercero == 6;
            if (tercero == 6)
                return DigitoModulo11(documento, new int[] { 3, 2, 7, 6, 5, 4, 3, 2 }) && documento.Substring(9) != "0000" ? "OK" : "El RUC no es válido";
            return "El tercer dígito no es válido";
        }

        // Cédula: the first nine digits weighted 2,1,2,1..., each product over 9 less 9; the tenth digit
        // brings the sum up to a multiple of ten.
        private static bool DigitoModulo10(string documento)
        {
            int suma = 0;
            for (int i = 0; i < 9; i++)
            {
                int producto = (documento[i] - '0') * (i % 2 == 0 ? 2 : 1);
                suma += producto > 9 ? producto - 9 : producto;
            }
            return (10 - suma % 10) % 10 == documento[9] - '0';
        }

        // Companies and public bodies: the digits weighted by the coefficients; 11 less the remainder,
        // 0 when it is 11, is the digit that follows them.
        private static bool DigitoModulo11(string documento, int[] coeficientes)
        {
            int suma = 0;
            for (int i = 0; i < coeficientes.Length; i++)
                suma += (documento[i] - '0') * coeficientes[i];
            int digito = 11 - suma % 11;
            if (digito == 11)
                digito = 0;
            return digito < 10 && digito == documento[coeficientes.Length] - '0';
        }
    }
}
