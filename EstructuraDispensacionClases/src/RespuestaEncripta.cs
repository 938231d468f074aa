/*
 * Holds two string properties, data and error, both null until set.
 */
namespace EstructuraDispensacion.Clases
{
    public class RespuestaEncripta
    {
        public string data { get; set; }
        public string error { get; set; }
    }
}
