/*
 * RespuestaCredito wraps a status, messages and a DatoCredito. DatoCredito returns a coverage
 * code, contract and beneficiary numbers, an overall credit flag and message, the diagnoses, and a
 * list of MedicamentoRespuesta that each carry a credit flag, a coverage amount and a message.
 */
using System.Collections.Generic;

namespace EstructuraConvenioExterno.Clases
{
    public class  RespuestaCredito
    {
public string Estado { get; set; }
public DatoCredito Datos { get; set; }
public string[] Mensajes { get; set; }
    }

    public class DatoCredito
    {
        public string CodigoCobertura { get; set; }
        public int CodigoContrato { get; set; }
        public int NumeroPersonaBeneficiario { get; set; }
        /// <summary>
        /// This flag is held apart from each MedicamentoRespuesta.Credito, and nothing here derives
        /// one from the other.
        /// </summary>
        public bool CreditoGeneral { get; set; }
        public string MensajeGeneral { get; set; }
        public List<Diagnostico> Diagnosticos { get; set; }
        public List<MedicamentoRespuesta> Medicamento { get; set; }
    }

    public class MedicamentoRespuesta
    {
        public string CodigoProducto { get; set; }
        public string DescripcionProducto { get; set; }
        public string PrincipioActivo { get; set; }
        public double CoberturaSalud { get; set; }
        public bool Credito { get; set; }
        public string Mensaje { get; set; }
    }

}
