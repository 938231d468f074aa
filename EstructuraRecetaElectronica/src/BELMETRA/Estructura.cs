/*
 * Property bags for the BELMETRA prescription service. A read envelope holds a header, and that
 * header nests patient, item, coupon and billing data. The file also holds several error
 * envelopes, a prescription listing, and an invoice record with its reply and error shapes. None
 * of the classes has behavior or shared state, so they carry data only and need no call order.
 * Property names keep the payload's own spelling and casing because a name-matching JSON
 * serializer binds each field by name. Renaming a property leaves that value at its default on
 * read.
 */
using System;
using System.Collections.Generic;

namespace EstructuraRecetaElectronica.BELMETRA
{
    /// <summary>
    /// Response envelope for a single prescription read from the BELMETRA service; the header sits
    /// under data, alongside the code and message strings.
    /// </summary>
    public class Receta
    {
        public string code { get; set; }
        public string message { get; set; }
        public CabeceraReceta data { get; set; }
    }

    /// <summary>
    /// Header of a BELMETRA prescription. Its item list is typed as RecetaDetalle, not
    /// DetalleReceta, so renaming or swapping those two classes changes which JSON fields are read.
    /// </summary>
    public class CabeceraReceta
    {
        public string prescriptionId { get; set; }
        public string prescriptions { get; set; }        
        public string indications { get; set; }
        public string prescriptionDate { get; set; }
        public string ciudad { get; set; }
        public string[] diagnostico { get; set; }        
        public string medico { get; set; }
        public string fechaCreadoPor { get; set; }
        public string appointmentId { get; set; }
        public string prescriptionAlergias { get; set; }
        /// <summary>
        /// A non-nullable int, so an absent value reads as 0 and can't be told apart from a real id
        /// of 0.
        /// </summary>
        public int especialidadId { get; set; }
        public string especialidad { get; set; }
        public string subespecialidad { get; set; }
        public string estado { get; set; }
        public Paciente paciente { get; set; }
        /// <summary>
        /// Like cupones and datosFactura, this list stays null when the field is absent, so
        /// enumerating it without a null check throws.
        /// </summary>
        public List<RecetaDetalle> detalleReceta { get; set; }
        public List<CuponesDetalle> cupones { get; set; }
        public List<DatosFactura> datosFactura { get; set; }
    }

    public class Paciente
    {
        /// <summary>
        /// The only nullable field here, so a missing doctor id stays null. By contrast, bornDate
        /// and registerDate fall back to DateTime.MinValue (0001-01-01) when they are absent.
        /// </summary>
        public int? doctorID { get; set; }
        public string documentType { get; set; }
        public string documentID { get; set; }
        public string firstName { get; set; }
        public string secondFirstName { get; set; }
        public string lastName { get; set; }
        public string secondLastName { get; set; }
        public DateTime bornDate { get; set; }
        public string patientPhone { get; set; }
        public string patientCellPhone { get; set; }       
        public string patientEmail { get; set; }
        public string address { get; set; }
        public DateTime registerDate { get; set; }
    }

    /// <summary>
    /// This is not the header's item type. It nests one Medicina, which in turn lists
    /// MedicinaFarmacia entries, giving a three-level medicine structure.
    /// </summary>
    public class DetalleReceta
    {
        public string id { get; set; }
        public string idMedicineType { get; set; }     
        public string idAdministrationWay { get; set; }
        public int quantity { get; set; }
        public string frecuency { get; set; }
        public string duration { get; set; }
        public string indication { get; set; }
        public Medicina medicines { get; set; }
    }

    /// <summary>
    /// This class has the same name as the GEN item type, so the namespace in scope decides which
    /// class a bare RecetaDetalle reference resolves to.
    /// </summary>
    public class RecetaDetalle
    {
        public int detalleRecetaId { get; set; }
        public string generico { get; set; }
        public string comercial { get; set; }
        public string dosis { get; set; }
        public string presentacion { get; set; }
        public int cantidad { get; set; }
        public string posologia { get; set; }
        public string concentracionActivos { get; set; }
        public string viaAdministracion { get; set; }
    }

    /// <summary>
    /// validSince and validUntil are kept as strings, so checking coupon validity needs an explicit
    /// date parse. wasUsed reads as false when absent.
    /// </summary>
    public class CuponesDetalle
    {   
        public int id { get; set; }
        public int idPromocion { get; set; }                
        public string idPrescription { get; set; }
        public string couponName { get; set; }
        public string code { get; set; }
        public string validSince { get; set; }
        public string validUntil { get; set; }
        public bool wasUsed { get; set; }
    }

    public class DatosFactura
    {
        public string razonSocial { get; set; }
        public string cedula { get; set; }
        public string direccion { get; set; }
        public string telefono { get; set; }
        public string ciudad { get; set; }
        public string email { get; set; }
    }

    public class Medicina
    {   
        public string id { get; set; }
        public string name { get; set; }
        public List<MedicinaFarmacia> pharmacyMedicines { get; set; }

    }

    public class MedicinaFarmacia
    {
        public string code { get; set; }        
        public string status { get; set; }        
        public string activePrinciple { get; set; }
    }   
    
    /// <summary>
    /// Here code is an int and exceptionMessage is a nested object. ErrorRecetasPDF uses a string
    /// code and a list, and the other error envelopes use a plain string. Each class therefore has
    /// to be paired with the body shape it reads.
    /// </summary>
    public class ErrorReceta
    {
        public int code { get; set; }
        public bool isError { get; set; }        
        public respuestaExcepcion responseException { get; set; }
    }
    public class respuestaExcepcion
    {
        public exceptionMessage exceptionMessage { get; set; }
    }
    public class exceptionMessage
    {
        public errors errors { get; set; }
        public string type { get; set; }
        public string title { get; set; }        
        public int status { get; set; }
        public string traceId { get; set; }    
    }
    public class errors
    {
        /// <summary>
        /// Holds the messages listed under the RecetaID key of the errors object. It stays null
        /// when that key is absent.
        /// </summary>
        public List<string> RecetaID { get; set; }
    }

    //errorPDF
    public class ErrorRecetasPDFNO
    {
        public string name { get; set; }
        public string reason { get; set; }
    }
    public class ErrorRecetasPDF
    {
        public string code { get; set; }
        public bool isError { get; set; }
        public errorPDF error { get; set; }
    }
    public class errorPDF
    {
        /// <summary>
        /// A list, so several name and reason pairs can come back in one error body.
        /// </summary>
        public List<exceptionMessagePDF> exceptionMessage { get; set; }
    }
    public class exceptionMessagePDF
    {
        public string name { get; set; }
        public string reason { get; set; }
    }
    /// <summary>
    /// Same envelope fields as ErrorRecetasPDF but with an int code and a plain string message, so
    /// the two are not interchangeable.
    /// </summary>
    public class ErrorRespRecetaPDF
    {
        public int code { get; set; }
        public bool isError { get; set; }
        public errorRespPDF error { get; set; }
    }
    public class errorRespPDF
    {
        public string exceptionMessage { get; set; }
    }


    // Consulta recetas cliente
    public class RecetaCliente
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Each Datos is one summary row. The list stays null when data is absent.
        /// </summary>
        public List<Datos> data { get; set;}
    }
    public class Datos
    {
        public string prescriptionId { get; set; }
        /// <summary>
        /// Typed as DateTime here, unlike the string prescriptionDate in the BELMETRA header.
        /// </summary>
        public DateTime prescriptionDate { get; set; }
        public string patient { get; set; }
        public string documentId { get; set; }
        public string documentType { get; set; }
        /// <summary>
        /// doctor is a plain string here; the Doctor class with displayName is a separate shape
        /// that Datos does not use.
        /// </summary>
        public string doctor { get; set; }
    }
    public class Doctor
    {
        public string displayName { get; set; }
    }
    public class ExcepcionRespuesta
    {
        public string exceptionMessage { get; set; }
    }

    public class ErrorRecetaCliente
    {
        public string code { get; set; }
        public bool isError { get; set; }
        public ExcepcionRespuesta responseException { get; set; }
    }

    // Envio detalle venta
    public class EnvioVenta
    {
        /// <summary>
        /// Spelled idPrescripcion, while the reply in DataRespuestaEnvio uses idPrescription, so
        /// the two classes cannot share one property name for the id.
        /// </summary>
        public string idPrescripcion { get; set; }
        public DateTime invoiceDate { get; set; }
        public string invoiceSerie { get; set; }
        /// <summary>
        /// Amounts are decimal, so values such as 0.1 are held exactly rather than rounded as
        /// binary floating point.
        /// </summary>
        public decimal invoiceIva { get; set; }
        public decimal invoiceTotal { get; set; }
        public string invoiceRuc { get; set; }
        public string invoiceClient { get; set; }
        /// <summary>
        /// A single string, not a list, so item details have to be turned into text before they are
        /// assigned here.
        /// </summary>
        public string prescriptionDetail { get; set; }
        /// <summary>
        /// requestDate has no counterpart in DataRespuestaEnvio, which otherwise repeats these
        /// fields.
        /// </summary>
        public DateTime requestDate { get; set; }
    }
    public class VentaDetalle
    {
        public List<DetalleMedicina> medicine_details { get; set; }

    }
    /// <summary>
    /// Uses snake_case names, unlike the camelCase of the surrounding classes, so these properties
    /// bind only to fields spelled the same way.
    /// </summary>
    public class DetalleMedicina
    {
        public string medicine_name { get; set; }
        public int quantity { get; set; }
        public decimal unit_price { get; set; }
    }
    public class RespuestaEnvio
    {
        public int code { get; set; }
        public string message { get; set; }
        public DataRespuestaEnvio data { get; set; }
    }

    public class DataRespuestaEnvio
    {
        public string idPrescription { get; set; }
        public DateTime invoiceDate { get; set; }
        public string invoiceSerie { get; set; }
        public decimal invoiceIva { get; set; }
        public decimal invoiceTotal { get; set; }
        public string invoiceRuc { get; set; }
        public string invoiceClient { get; set; }
        public string prescriptionDetail { get; set; }

    }
    public class ErrorEnvioVenta
    {
        public int code { get; set; }
        public bool isError { get; set; }
        public error error { get; set; }
    }
    /// <summary>
    /// A lowercase class name that matches the ErrorEnvioVenta property holding it; C# allows a
    /// member and its type to share a name.
    /// </summary>
    public class error
    {
        public string exceptionMessage { get; set;}
    }
}
