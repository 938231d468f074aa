using System.Collections.Generic;

namespace EstructuraConvenioExterno.Clases
{
    /// <summary>
    /// Agreement answer whose Datos is a list, unlike the single-object Datos of other responses.
    /// </summary>
    public class RespuestaConvenio
    {
        public string Estado { get; set; }
        public List<Dato> Datos { get; set; }
        public string[] Mensajes { get; set; }

    }

    /// <summary>
    /// Has no members, so any message content is dropped when deserialised into it.
    /// </summary>
    public class Mensaje
    {
        public Mensaje()
        {
        }
    }
}
