/*
 * One line of detail: two integer fields and a decimal price.
 */
namespace EstructuraDispensacion.Clases
{
    public class respuestaAutorizacionDetalle
    {
        public int medicamento_id { get; set; }
        public int cantidad_prescrita { get; set; }
        /// <summary>
        /// Decimal keeps base-ten prices exact.
        /// </summary>
        public decimal precio_farmacia { get; set; }
    }
}
