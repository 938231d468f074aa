/*
 * Cancellation request identified by a receta oid and an integer establishment id.
 */
using System;

namespace EstructuraDispensacion.Clases
{
   public class envioAnulacion
    {
       public String oid { get; set; }
       public Int32 establecimiento_id { get; set; }

    }
}
