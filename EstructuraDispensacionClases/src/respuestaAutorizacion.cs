/*
 * Pairs a string oid and integer code with a list of respuestaAutorizacionDetalle lines.
 */
using System.Collections.Generic;

namespace EstructuraDispensacion.Clases
{
    public class respuestaAutorizacion
    {
        public string oid { get; set; }
        public int codigo_autorizacion { get; set; }
        /// <summary>
        /// Stays null until assigned, since the property has no initializer.
        /// </summary>
        public List<respuestaAutorizacionDetalle> recetaDetalle { get; set; }
    }
}
