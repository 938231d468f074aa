// Stand-in for the top-up WCF service (wcfRecargas, Service1.svc): a third party's service that tops up mobile
// phones, which cannot be had. It answers the operations that 021's sale calls per their contract (IService1,
// namespace http://tempuri.org/), over BasicHttpBinding: a top-up of a positive value to a phone number is done
// ("ok|" and its sequence number), anything else refused; the state of a top-up is asked by its invoice, number,
// value, operator and office; a promotion's top-ups are taken. It remembers what it did while it runs. Start:
// mono bin/wcfRecargas.exe; it listens at the address of the clients' endpoint in the settings.
using System.Collections.Generic;
using System.ServiceModel;

namespace wcfRecargas
{
    [ServiceContract(Name = "IService1", Namespace = "http://tempuri.org/")]
    public interface IService1
    {
        [OperationContract]
        string RealizarRecargas(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio, string cupon);

        [OperationContract]
        string VerificarEstadoTransaccion(string serie_factura, string numero_telefono, double valor_recarga, string operadora, string oficina);

        [OperationContract]
        string GuardarPromocion(string codigo_sucursal, string codigo_oficina, string codigo_caja, string numero_telefono, string serie_factura, string operadora, string[] valores, string es_1800);
    }

    public class Service1 : IService1
    {
        // The top-ups done: invoice|number|value|operator|office -> sequence.
        static readonly Dictionary<string, string> recargas = new Dictionary<string, string>();

        public static void Main(string[] args)
        {
            Anfitrion.Servir(typeof(Service1), typeof(IService1), "wcfRecargas.IService1");
        }

        static string Clave(string serie_factura, string telefono, double valor, string operadora, string oficina)
        {
            return serie_factura + "|" + telefono + "|" + valor.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|" + operadora + "|" + oficina;
        }

        public string RealizarRecargas(string sucursal, string oficina, string caja, double valor_recarga, string num_telefono, string serie_factura, string codigo_operadora, string codigo_servicio, string cupon)
        {
            long numero;
            if (valor_recarga <= 0 || !long.TryParse(num_telefono, out numero) || numero <= 0)
                return "error|Recarga rechazada: número " + num_telefono + ", valor " + valor_recarga;
            lock (recargas)
            {
                // A top-up sent again answers the number it got; a new one the next number.
                string clave = Clave(serie_factura, num_telefono, valor_recarga, codigo_operadora, oficina), secuencia;
                if (!recargas.TryGetValue(clave, out secuencia))
                    recargas[clave] = secuencia = (recargas.Count + 1).ToString().PadLeft(10, '0');
                return "ok|" + secuencia;
            }
        }

        public string VerificarEstadoTransaccion(string serie_factura, string numero_telefono, double valor_recarga, string operadora, string oficina)
        {
            lock (recargas)
            {
                string secuencia;
                return recargas.TryGetValue(Clave(serie_factura, numero_telefono, valor_recarga, operadora, oficina), out secuencia)
                    ? "ok|" + secuencia : "error|No existe la recarga de la factura " + serie_factura;
            }
        }

        public string GuardarPromocion(string codigo_sucursal, string codigo_oficina, string codigo_caja, string numero_telefono, string serie_factura, string operadora, string[] valores, string es_1800)
        {
            return valores != null && valores.Length > 0 ? "ok" : "error|La promoción de la factura " + serie_factura + " no tiene recargas";
        }
    }
}
