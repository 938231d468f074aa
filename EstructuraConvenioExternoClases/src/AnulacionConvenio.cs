/*
 * Describes a cancellation exchange: Anulacion sends a convenio number, a credit id and a note.
 * RespuestaAnulacion wraps a status, message strings and a DatosAnulacion, which repeats both ids
 * beside the Anulado flag and an error code.
 */
namespace EstructuraConvenioExterno.Clases
{
    public class Anulacion
    {
        public int NumeroConvenio { get; set; }
        public int IdCredito { get; set; }
        public string Observacion { get; set; }
    }
    public class RespuestaAnulacion
    {
        public string Estado { get; set; }
        public DatosAnulacion Datos { get; set; }
        public string[] Mensajes { get; set; }
    }
    public class DatosAnulacion
    {
        public bool Anulado { get; set; }
        public string CodigoError { get; set; }
        public int IdCredito { get; set; }
        public string Mensaje { get; set; }
        public int NumeroConvenio { get; set; }
    }
}
