/*
 * Defines a credit registration and its reply: IngresoCredito groups a coverage code, medicine
 * lines, Diagnostico entries (the type EnvioCobertura also uses) and the empty Factura and Credito
 * blocks. RespuestaCreditoID wraps a status, message strings and an IDCredito result.
 */
using System.Collections.Generic;

namespace EstructuraConvenioExterno.Clases
{
    public class IngresoCredito
    {
        public string CodigoCobertura { get; set; }
        public List<MedicamentoCredito> Medicamentos { get; set; }
        public List<Diagnostico> Diagnosticos { get; set; }
        public Factura Factura { get; set; }
        public Credito Credito { get; set; }
    }

    /// <summary>
    /// Invoice and credit blocks of the registration: sent as they are, nothing in the program reads them.
    /// </summary>
    public class Factura
    {
    }

    public class Credito
    {
    }

    public class MedicamentoCredito
    {
        public string CodigoProducto { get; set; }
        public string DescripcionProducto { get; set; }
        public string PrincipioActivo { get; set; }
        public int Cantidad { get; set; }
        public int Prioridad { get; set; }
        public int CantidadEntregada { get; set; }
        public decimal Valor { get; set; }
        public decimal Cobertura { get; set; }
        public decimal PVPProducto { get; set; }
        public bool Credito { get; set; }
        /// <summary>
        /// This is a decimal here but a double in MedicamentoRespuesta, so copying a response value
        /// in needs an explicit cast.
        /// </summary>
        public decimal CoberturaSalud { get; set; }
    }

    public class RespuestaCreditoID
    {
        public string Estado { get; set; }
        public IDCredito Datos { get; set; }
        public string[] Mensajes { get; set; }
    }

    public class IDCredito
    {
        public string autorizacion { get; set; }
        /// <summary>
        /// These nullable ints keep an absent code or number distinct from zero.
        /// </summary>
        public int? CodigoError { get; set; }
        /// <summary>
        /// A string here, while Anulacion and DatosAnulacion hold IdCredito as an int, so passing
        /// it between them needs parsing.
        /// </summary>
        public string IdCredito { get; set; }
        public string Mensaje { get; set; }
        public string CodigoCobertura { get; set; }
        public int? NumeroConvenio { get; set; }
        public int? ReferenciaIdCredito { get; set; }

    }
}
