/*
 * Carries a result record: an Exitoso flag plus thirteen string fields, all stored by a single
 * fourteen-argument constructor with no checks.
 */
namespace LogicaNegociosPV.Proxy.Clases.Seguros
{
    public class clsDatosSeguro
    {
        /// <summary>
        /// Only the success flag is typed; every other value, including dates, months and amounts,
        /// stays a string.
        /// </summary>
        public bool Exitoso;
        public string Seguro;
        public string NoCertificado;
        public string NombreAsegurado;
        public string Identificacion;
        public string FechaNacimiento;
        public string Email;
        public string FechaCompra;
        public string FormaPago;
        public string MesesCobertura;
        /// <summary>
        /// Stored as text, so any arithmetic needs parsing by the caller in a format this class
        /// does not fix.
        /// </summary>
        public string ValorPrimaPagada;
        public string TextoTirilla;
        public string Notas;
        public string IdTx;

        /// <summary>
        /// Arguments are positional and mostly strings, so swapping two of them still compiles;
        /// keep call sites in this order.
        /// </summary>
        public clsDatosSeguro(
                            bool Exitoso,string Seguro, string NoCertificado, string NombreAsegurado,
                            string Identificacion, string FechaNacimiento, string Email, string FechaCompra,
                            string FormaPago, string MesesCobertura, string ValorPrimaPagada,
                            string TextoTirilla, string Notas, string IdTx)
        {
            this.Exitoso = Exitoso;
            this.Seguro = Seguro;
            this.NoCertificado = NoCertificado;
            this.NombreAsegurado = NombreAsegurado;
            this.Identificacion = Identificacion;
            this.FechaNacimiento = FechaNacimiento;
            this.Email = Email;
            this.FechaCompra = FechaCompra;
            this.FormaPago = FormaPago;
            this.MesesCobertura = MesesCobertura;
            this.ValorPrimaPagada = ValorPrimaPagada;
            this.TextoTirilla = TextoTirilla;
            this.Notas = Notas;
            this.IdTx = IdTx;
        }
    }
}
