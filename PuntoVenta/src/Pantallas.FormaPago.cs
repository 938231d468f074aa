using FormasPago;

namespace PuntoVenta
{
    static partial class Pantallas
    {
        // 016's frmFormaPago: the payment form's layout alone (its handlers are empty), opened as it is built.
        static readonly object FormaPago = Program.Registrar("FormaPago", args => new frmFormaPago(), true);
    }
}
