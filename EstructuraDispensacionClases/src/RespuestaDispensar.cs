/*
 * Plain data holder for a dispensing result, combining integer ids, text fields, a DateTime and a
 * decimal total.
 */
using System;

namespace EstructuraDispensacion.Clases
{
    public class RespuestaDispensar
    {
        public int farmacia_id { get; set; }
        public string numero_orden { get; set; }
        /// <summary>
        /// DateTime lives in the System namespace, which is why the using directive above is
        /// needed.
        /// </summary>
        public DateTime fecha_dispensacion { get; set; }
        public string identificacion_dispensador { get; set; }
        public string dispensador { get; set; }
        public string observacion { get; set; }
        public int fuente_datos_id { get; set; }
        public string identificador_receptor { get; set; }
        public string receptor { get; set; }
        /// <summary>
        /// Decimal rather than double keeps base-ten amounts exact when totals are added.
        /// </summary>
        public decimal valor_total { get; set; }
        public string receta_oid { get; set; }
        public string mensaje_autorizacion { get; set; }
    }
}
