// The insurer's health service (016's ConvenioWebs through ws_pventa, at the setting PUNTOVENTA/URLSERVICIOSALUD): its
// operations take and answer XML, each answer <respuesta> with the status first ("1" done), its message second and the
// authorisation third, as ConvenioWebs reads them by position. The insurer's clients are the holders of a valid cédula
// and those registered (insertaActualizarCliente); a client checked at a till (validarClienteServicio) gets an
// authorisation, which stays in force until it is voided (actualizarDetalleAutorizacion, state 2).
using System.Collections.Concurrent;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace Socios
{
    public static class Salud
    {
        const string NoEsCliente = "La persona NO es cliente de Salud SA.";
        static readonly ConcurrentDictionary<string, bool> Registrados = new ConcurrentDictionary<string, bool>();
        // Authorisation -> in force.
        static readonly ConcurrentDictionary<string, bool> Autorizaciones = new ConcurrentDictionary<string, bool>();
        static int ultima = 700000;

        public static Respuesta Atender(Peticion p)
        {
            if (p.Metodo != "POST")
                return null;
            if (p.Ruta == "obtenerClienteServicioSalud")
            {
                string tipo, numero;
                p.Formulario.TryGetValue("TipoID", out tipo);
                p.Formulario.TryGetValue("Identificacion", out numero);
                return EsCliente(tipo, numero) ? Xml("1", "Cliente de Salud SA.", numero) : Xml("0", NoEsCliente, "");
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(p.Cuerpo);
            switch (p.Ruta)
            {
                case "validarClienteServicio": return Validar(doc.DocumentElement);
                case "actualizarDetalleAutorizacion": return Actualizar(doc.DocumentElement);
                case "insertaActualizarCliente": return Registrar(doc.DocumentElement);
            }
            return null;
        }

        static string Valor(XmlElement e, string nombre)
        {
            XmlNode n = e[nombre];
            return n == null ? "" : n.InnerText.Trim();
        }

        static bool EsCliente(string tipo, string numero)
        {
            return Registrados.ContainsKey(tipo + "|" + numero) || tipo == "C" && Servidor.CedulaValida(numero);
        }

        static Respuesta Validar(XmlElement cliente)
        {
            string tipo = Valor(cliente, "tipo_idcliente"), numero = Valor(cliente, "numero_idcliente");
            if (numero == "" || Valor(cliente, "oficina") == "" || Valor(cliente, "usuario") == "" || Valor(cliente, "puntoventa") == "")
                return Xml("0", "Faltan la identificación, la oficina, el usuario o el punto de venta", "");
            if (!EsCliente(tipo, numero))
                return Xml("0", NoEsCliente, "");
            string autorizacion = "SA" + Interlocked.Increment(ref ultima);
            Autorizaciones[autorizacion] = true;
            return Xml("1", "Cliente autorizado", autorizacion);
        }

        static Respuesta Actualizar(XmlElement autorizacion)
        {
            string codigo = Valor(autorizacion, "codigo_autorizacion");
            bool vigente;
            if (Valor(autorizacion, "estado") != "2")
                return Xml("0", "Estado no válido: " + Valor(autorizacion, "estado"), codigo);
            if (!Autorizaciones.TryGetValue(codigo, out vigente) || !vigente)
                return Xml("0", "La autorización " + codigo + " no existe o ya fue anulada", codigo);
            Autorizaciones[codigo] = false;
            return Xml("1", "Autorización anulada", codigo);
        }

        static Respuesta Registrar(XmlElement cliente)
        {
            string tipo = Valor(cliente, "tipo_idcliente"), numero = Valor(cliente, "numero_idcliente");
            if (tipo == "" || numero == "")
                return Xml("0", "Faltan el tipo o el número de identificación", "");
            Registrados[tipo + "|" + numero] = true;
            return Xml("1", "Cliente registrado", numero);
        }

        static Respuesta Xml(string estado, string mensaje, string autorizacion)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><respuesta><estado>" + estado + "</estado><mensaje>" + SecurityElement.Escape(mensaje)
                + "</mensaje><autorizacion>" + SecurityElement.Escape(autorizacion) + "</autorizacion></respuesta>";
            return new Respuesta { Tipo = "text/xml; charset=utf-8", Cuerpo = Encoding.UTF8.GetBytes(xml) };
        }
    }
}
