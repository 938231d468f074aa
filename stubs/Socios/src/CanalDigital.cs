// The e-commerce channel (034's CanalDigital, at the address its caller gives): the cancellation of an online order
// and the invoice that an order was billed with. Its answers are JSON texts wrapped as a JSON string, as CanalDigital
// unwraps them.
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Socios
{
    public static class CanalDigital
    {
        public static Respuesta Atender(Peticion p)
        {
            if (p.Metodo != "POST")
                return null;
            JObject pedido = p.Json();
            string codigo = (string)pedido["codigoPedido"] ?? "";
            string mensaje;
            if (codigo == "")
                mensaje = "El pedido no tiene código";
            else if (p.Ruta == "pedidos/anular")
                mensaje = (bool?)pedido["pedidoAnulado"] == true ? "Pedido " + codigo + " anulado: " + (string)pedido["motivoAnulacion"] : "Pedido " + codigo + " sin anular";
            else if (p.Ruta == "pedidos/facturar")
            {
                JArray detalle = pedido["detalleFactura"] as JArray ?? new JArray();
                decimal total = detalle.Sum(d => (decimal?)d["total"] ?? 0);
                mensaje = "Pedido " + codigo + " facturado con " + (string)pedido["numeroFactura"] + ": " + detalle.Count + " líneas por " + total;
            }
            else
                return null;
            string json = JsonConvert.SerializeObject(new { mensaje = mensaje, codigoPedido = codigo });
            return new Respuesta { Cuerpo = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(json)) };
        }
    }
}
