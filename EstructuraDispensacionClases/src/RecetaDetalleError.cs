/*
 * Plain data holder for an error reply: an integer status code with two strings.
 */
namespace EstructuraDispensacion.Clases
{
    public class RecetaDetalleError
    {
        public int statusCode { get; set; }
        public string message { get; set; }
        public string error { get; set; }
    }
}
