/*
 * Dispensation payload whose property names are snake_case as written. The authorization code and
 * pharmacy id are ints and the total is a decimal, while the date, dispenser, receiver and
 * observation are text. Dispensacion holds its authorization code as a string instead.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class EnvioDispensacion
    {
        public String receta_oid { get; set; }
        public int codigo_autorizacion { get; set; }
        public int farmacia_id { get; set; }
        public String numero_orden { get; set; }
        public String fecha_dispensacion { get; set; }
        public String identificacion_dispensador { get; set; }
        public String dispensador { get; set; }
        public String observacion { get; set; }
        public String identificador_receptor { get; set; }
        public String receptor { get; set; }
        public Decimal valor_total { get; set; }

        
    }
}
