/*
 * Holds a reply as strings only: an id, two message fields, a guide and an encrypted-file value.
 */
namespace LogicaNegociosPV.Proxy.Clases.Servientrega
{
    public class clsDatosRespuesta
    {
        public string id { get; set; }
        public string msj { get; set; }
        public string guia { get; set; }
        public string mensaje { get; set; }
        public string archivoEncriptado { get; set; }
    }
}
