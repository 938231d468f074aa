/*
 * Error reply as three flat strings, unlike RespuestaError, which nests a RecetaDetalleError.
 */
namespace EstructuraDispensacion.Clases
{
    public class RespuestaError2
    {
        public string error { get; set; }
        public string mensaje { get; set; }
        public string detalle { get; set; }
    }
}
