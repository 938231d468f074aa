namespace PuntoVenta
{
    static partial class Pantallas
    {
        // 002: the void of a card payment. Office, till and the DataFast terminal's shared folder come from
        // the arguments, else from the settings. When it closes, the terminal's answer to the last void asked is written.
        static readonly object Anulacion = Program.Registrar("Anulacion", args =>
        {
            Credito.Anulacion anulacion = new Credito.Anulacion(
                args.Length > 0 ? args[0] : Program.Parametro("Oficina", "001"),
                args.Length > 1 ? args[1] : Program.Parametro("Caja", "1"),
                args.Length > 2 ? args[2] : Program.Parametro("CarpetaDataFast", System.IO.Path.GetTempPath()));
            anulacion.FormClosed += (s, e) => EscribirFilas(anulacion.Dtrespuesta);
            return anulacion;
        });
    }
}
