/*
 * Validation request made of a receta oid, a pharmacy id and a list of lines. Each line carries a
 * line id, medicine id, prescribed quantity and pharmacy price, and the list stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace EstructuraDispensacion.Clases
{
    public class EnvioValidacion
    {

        public String oid { get; set; }
        public Int32 farmacia_id { get; set; }
        public List<EnvioValidacionDetalle> recetaDetalle { get; set; }

    }


    public class EnvioValidacionDetalle
    {
        public Int32 id { get; set; }
        public Int32 medicamento_id { get; set; }
        public Int32 cantidad_prescrita { get; set; }
        public Decimal precio_farmacia { get; set; }
    }
}
