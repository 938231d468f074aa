/*
 * Carries one customer's transaction details as public string fields, all set in one constructor
 * call in a fixed parameter order.
 */
namespace LogicaNegociosPV.Proxy.Clases.Seguros
{
    public class clsDatosCliente
    {
        public string cedulaCliente;
        public string emailCliente;
        public string codigoProducto;
        public string provincia;
        public string ciudad;
        public string nombreLocal;
        public string nombreCajero;
        /// <summary>
        /// Kept as a string, so its date-time format is whatever the caller supplies; nothing here
        /// parses or checks it.
        /// </summary>
        public string fechaHoraTransaccion;
        public string formaPago;
        /// <summary>
        /// No parameterless constructor exists, so every field must be passed; arguments are stored
        /// as given, null included.
        /// </summary>
        public clsDatosCliente(string cedulaCliente, string emailCliente, string codigoProducto,
                                string provincia, string ciudad, string nombreLocal, string nombreCajero,
                                string fechaHoraTransaccion, string formaPago)
        {
            this.cedulaCliente = cedulaCliente;
            this.emailCliente = emailCliente;
            this.codigoProducto = codigoProducto;
            this.provincia = provincia;
            this.ciudad = ciudad;
            this.nombreLocal = nombreLocal;
            this.nombreCajero = nombreCajero;
            this.fechaHoraTransaccion = fechaHoraTransaccion;
            this.formaPago = formaPago;
        }
    }
}
