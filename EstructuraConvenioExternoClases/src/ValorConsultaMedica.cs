/*
 * Holds a consultation value, a convenio coverage percentage, a provider level, a point value and
 * points, all as ints, so none can hold a fraction.
 */
namespace EstructuraConvenioExterno.Clases
{
    public class ValorConsultaMedica
    {
        public int ValorConsulta { get; set; }
        public int PorcentajeCoberturaConvenio { get; set; }
        public int NivelPrestador { get; set; }
        public int ValorPunto { get; set; }
        public int Puntos { get; set; }
    }
}
