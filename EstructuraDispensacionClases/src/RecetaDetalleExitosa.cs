/*
 * Plain holder of four integer properties, each defaulting to zero until assigned.
 */
namespace EstructuraDispensacion.Clases
{
    public class RecetaDetalleExitosa
    {
        public int id { get; set; }
        public int medicamento_id { get; set; }
        public int cantidad_prescrita { get; set; }
        public int dosis_cantidad { get; set; }
    }
}
