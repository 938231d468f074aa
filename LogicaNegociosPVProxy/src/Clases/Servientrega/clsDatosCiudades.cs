/*
 * Holds one city entry, an id and a name, both strings.
 */
namespace LogicaNegociosPV.Proxy.Clases.Servientrega
{
    public class clsDatosCiudades
    {
        public string id { get; set; }
        public string nombre { get; set; }
    }
}
