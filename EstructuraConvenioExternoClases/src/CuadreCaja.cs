/*
 * Shapes a reconciliation exchange: Conciliacion sends a header item count and amount plus a list
 * of DetalleConciliacion invoice lines, each with its own count and amount. RespuestaConciliacion
 * returns a status, messages and a code with its text. The class keeps the header and line totals
 * side by side without relating them.
 */
using System.Collections.Generic;
namespace EstructuraConvenioExterno.Clases
{
    public class Conciliacion
    {
        public string numeroConvenio { get; set; }
        public int codigoCuadre { get; set; }
        public int totalItems { get; set; }
        public decimal totalValor { get; set; }
        public List<DetalleConciliacion> ListaValidar { get; set; }
    }

    public class DetalleConciliacion
    {
        public string numeroFactura { get; set; }
        public string autorizacionSri { get; set; }
        public string claveAcceso { get; set; }
        /// <summary>
        /// The date is kept as text, and no format is enforced.
        /// </summary>
        public string fechaFactura { get; set; }
        public int idCredito { get; set; }
        public int totalItems { get; set; }
        public decimal totalValor { get; set; }
    }

    public class RespuestaConciliacion
    {
        public string Estado { get; set; }
        public DatosConciliacion Datos { get; set; }
        public string[] Mensajes { get; set; }
    }

    public class DatosConciliacion
    {
        public string codigo { get; set; }
        public string mensaje { get; set; }
    }
}
