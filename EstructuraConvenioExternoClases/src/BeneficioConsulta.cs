/*
 * Holds one string property, codigosBeneficio, with no parsing or checks of its content.
 */
namespace EstructuraConvenioExterno.Clases
{
    public class BeneficioConsulta
    {
        public string codigosBeneficio { get; set; }
    } 
   
}
