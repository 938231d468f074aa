/*
 * Nests a RecetaDetalleError with path and timestamp strings; timestamp stays text, not DateTime.
 */
namespace EstructuraDispensacion.Clases
{
    public class RespuestaError
    {
        public RecetaDetalleError error { get; set; }
        public string path { get; set; }
        public string timestamp { get; set; }
    }
}
