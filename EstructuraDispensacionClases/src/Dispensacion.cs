/*
 * Summary of one completed dispensation. The total is a decimal, while the date and the
 * authorization code are kept as text.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class Dispensacion
    {

        public String CodigoReceta { get; set; }
        public String Dispensador { get; set; }
        public String NumeroDeOrden { get; set; }
        public String CodigoAutorizacionOp { get; set; }
        public Decimal ValorTotal { get; set; }
        public String FechaDispensacion { get; set; }
        public String ReceptorIdNombres { get; set; }
    }
}
