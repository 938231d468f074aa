namespace PuntoVenta
{
    static partial class Pantallas
    {
        // 002: the void of a card payment. Office, till and the DataFast terminal's shared folder come from
        // the arguments, else from the settings.
        static readonly object Anulacion = Program.Registrar("Anulacion", args => new Credito.Anulacion(
            args.Length > 0 ? args[0] : Program.Parametro("Oficina", "001"),
            args.Length > 1 ? args[1] : Program.Parametro("Caja", "1"),
            args.Length > 2 ? args[2] : Program.Parametro("CarpetaDataFast", System.IO.Path.GetTempPath())));
    }
}
