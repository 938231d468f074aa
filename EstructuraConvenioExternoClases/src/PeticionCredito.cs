/*
 * EnvioCobertura carries medicines and diagnoses together with the convenio, contract, beneficiary
 * number and plan code they belong to. Diagnostico is shared with IngresoCredito and DatoCredito.
 */
using System.Collections.Generic;

namespace EstructuraConvenioExterno.Clases
{
    public class EnvioCobertura
    {
        public int NumeroConvenio { get; set; }
        public int CodigoContrato { get; set; }
        public int  NumeroPersonaBeneficiario { get; set; }
        public string CodigoPlan { get; set; }
        /// <summary>
        /// The name is singular, but it holds a list, which is null until assigned.
        /// </summary>
        public List<Medicamento> Medicamento { get; set; }
        public List<Diagnostico> Diagnostico { get; set; }
    }

    public class Diagnostico
    {
        public string CodigoDiagnostico { get; set; } 
        public string DescripcionDiagnostico { get; set; } 
    }

    public class Medicamento
    {
        public string CodigoProducto { get; set; }
        public string DescripcionProducto { get; set; }
        public string PrincipioActivo { get; set; }
        /// <summary>
        /// This is a double, while the amounts in MedicamentoCredito are decimal.
        /// </summary>
        public double ValorProducto { get; set; }
        public string TipoMedicina { get; set; }
    }
}
