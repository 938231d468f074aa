/*
 * Three reply shapes, RespuestaValidar, RespuestaPagar and RespuestaAnular, share the acquirer,
 * institution, commerce, terminal, message and ISO response code fields. They have no common base
 * type, so a shared field that is added or renamed must be changed in each. Int fields default to
 * 0 when not set.
 */
namespace EstructuraConvenioExterno.Clases
{
    public class RespuestaValidar
    {
        public string codigoAplicacionAdq { get; set; }
        public int codigoCanalAdq { get; set; }
        public string codigoComercio { get; set; }
        public int codigoEmpresaAdq { get; set; }
        public int codigoInstitucionAdq { get; set; }
        public int codigoInstitucionAut { get; set; }
        public string codigoMensaje { get; set; }
        public string codigoRespuestaISO { get; set; }
        public int codigoServicioAdq { get; set; }
        public string codigoTerminal { get; set; }
        public string descripcionMensaje { get; set; }
        /// <summary>
        /// Only RespuestaValidar carries firmaRespuesta, nombreCliente and nombreInstitucionAut.
        /// </summary>
        public string firmaRespuesta { get; set; }
        public string nombreCliente { get; set; }
        public string nombreInstitucionAut { get; set; }
    }

    public class RespuestaPagar
    {
        public string codigoAplicacionAdq { get; set; }
        public int codigoCanalAdq { get; set; }
        /// <summary>
        /// codigoAutorizacion exists only in RespuestaPagar; RespuestaAnular carries
        /// fechaHoraAutorizacion instead.
        /// </summary>
        public string codigoAutorizacion { get; set; }
        public string codigoComercio { get; set; }
        public int codigoEmpresaAdq { get; set; }
        public int codigoInstitucionAdq { get; set; }
        public int codigoInstitucionAut { get; set; }
        public string codigoMensaje { get; set; }
        /// <summary>
        /// This field and the batch, operator, reference and transaction time fields are shared
        /// with RespuestaAnular but absent from RespuestaValidar.
        /// </summary>
        public int codigoMonedaISO { get; set; }
        public string codigoRespuestaISO { get; set; }
        public int codigoServicioAdq { get; set; }
        public string codigoTerminal { get; set; }
        public string descripcionMensaje { get; set; }
        /// <summary>
        /// The timestamp is kept as text, and no format is enforced.
        /// </summary>
        public string fechaHoraTransaccion { get; set; }
        public int numeroLote { get; set; }
        public string operadorTerminal { get; set; }
        public string referenciaTransaccion { get; set; }

    }

    public class RespuestaAnular
    {
        public string codigoAplicacionAdq { get; set; }
        public int codigoCanalAdq { get; set; }
        public string codigoComercio { get; set; }
        public int codigoEmpresaAdq { get; set; }
        public int codigoInstitucionAdq { get; set; }
        public int codigoInstitucionAut { get; set; }        
        public string codigoMensaje { get; set; }
        public int codigoMonedaISO { get; set; }
        public string codigoRespuestaISO { get; set; }
        public int codigoServicioAdq { get; set; }
        public string codigoTerminal { get; set; }
        public string descripcionMensaje { get; set; }
        public string fechaHoraTransaccion { get; set; }
        /// <summary>
        /// A second text timestamp beside fechaHoraTransaccion, present only in this class.
        /// </summary>
        public string fechaHoraAutorizacion { get; set; }
        public int numeroLote { get; set; }
        public string operadorTerminal { get; set; }
        public string referenciaTransaccion { get; set; }
    }
}
