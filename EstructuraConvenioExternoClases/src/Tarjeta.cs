/*
 * Groups three flat shapes: ContenidoTarjeta with holder, dependant, company, contract and
 * coverage details, Preexistencia with a diagnosis, a start date, remaining days and a status
 * flag, and Cobertura pairing a benefit name with a value.
 */
namespace EstructuraConvenioExterno.Clases
{
    public class ContenidoTarjeta
    { 
        public string NombreTitular { get; set; }
        public string NombreDependiente { get; set; }
        public string NombreEmpresa { get; set; }
        public string NumeroContrato { get; set; }
        public int NumeroAfiliacion { get; set; }
        public string TipoCobertura { get; set; }
        public bool PresentaGarantia { get; set; }

    }
    

    public class Preexistencia
    {
        public string CodigoDiagnostico { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// The start date is kept as text, and no format is enforced.
        /// </summary>
        public string FechaInicio { get; set; }
        public int DiasFaltanCobertura { get; set; }
        public bool Estado { get; set; }
    }

    public class Cobertura
    {
        public string NombreBeneficio { get; set; }
        /// <summary>
        /// Text here, unlike the decimal BeneficioPlan.Valor.
        /// </summary>
        public string Valor { get; set; }
    }

}
