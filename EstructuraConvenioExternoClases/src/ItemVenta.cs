/*
 * RespuestaItem returns an item id string in Datos; its Mensajes list holds MensajeItem objects,
 * which have no members, so only their count is kept.
 */
using System.Collections.Generic;

namespace EstructuraConvenioExterno.Clases
{
    public class RespuestaItem
    {
        public string Estado { get; set; }
        public Datos Datos { get; set; }
        public List<MensajeItem> Mensajes { get; set; }
    }
  
    
    public class Datos
    {
        public string IdItem { get; set; }
    }

    public class MensajeItem
    {
        public MensajeItem()
        {
        }
    }
}
