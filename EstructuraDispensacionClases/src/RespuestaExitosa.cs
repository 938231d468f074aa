/*
 * Shape of a successful receta response. It holds header fields with DateTime dates, an Organico
 * with a zone code, the companion, and a patient whose PersonaExitosa adds given names and
 * surnames to the identification. A list of recetaDetalle lines follows. Property names keep the
 * snake_case and camelCase forms as written.
 */
using System;
using System.Collections.Generic;

namespace EstructuraDispensacion.Clases
{
    public class RespuestaExitosa
    {
        public String oid { get; set; }
        public Decimal organico_id { get; set; }
        public DateTime fecha_receta { get; set; }
        public DateTime fecha_caducidad { get; set; }
        public Int32 fuente_datos_id { get; set; }
        public String establecimiento_id { get; set; }
        public Organico organico { get; set; }
        public String acompaniante_cedula { get; set; }
        public String acompaniante { get; set; }
        public PacienteExitosa paciente { get; set; }
        public List<RecetaDetalleExitosa> recetaDetalle { get; set; }
        

    }

    public class Organico
    {
        public String codigoZona { get; set; }
    }

    public class PacienteExitosa
    {
        public PersonaExitosa persona { get; set; }
    }

    public class PersonaExitosa
    {
        public Int32 tipo_identificacion_id { get; set; }
        public String identificacion { get; set; }
        public String nombres { get; set; }
        public String apellidos { get; set; }
    }
}
