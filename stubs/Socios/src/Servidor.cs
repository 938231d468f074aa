// Stand-in for the partners' REST services that 034 reaches with RestSharp, directly or through ws_pventa, at the
// addresses of the database (tbl_tablas RENVOVEL, par.tbl_*ServicioExterno and PV_PAR_ClaveRecetaElectronica,
// par.tbl_*PrestacionExterna), of the settings (PUNTOVENTA/URLSERVICIOSALUD) or of the caller: the courier Renvovel
// (/renvovel), the insurer's credit (/convenio), the MSP's dispensing (/msp), the payroll credit MiSueldo (/misueldo),
// the prescriptions of BELMETRA (/belmetra), the e-commerce channel (/canaldigital) and the insurer's health service
// (/salud). The partners' systems are not rebuilt: each endpoint that the code calls answers in the structure that
// its caller reads, computed from the request and from what earlier requests left (sessions, bookings, coverages,
// credits, dispensed and sold prescriptions, health authorisations, kept while the program runs). Nothing leaves
// this machine. Start: mono bin/Socios.exe [puerto] (8070).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Socios
{
    /// <summary>One request: method, path below the partner's prefix, headers, body and form parameters.</summary>
    public class Peticion
    {
        public string Metodo, Ruta, Cuerpo;
        public WebHeaderCollection Cabeceras;
        public Dictionary<string, string> Formulario = new Dictionary<string, string>();

        /// <summary>The body as JSON; a body that is itself a JSON string (RestSharp's AddBody of a text) is read inside.</summary>
        public JObject Json()
        {
            JToken t = JToken.Parse(Cuerpo);
            return (JObject)(t.Type == JTokenType.String ? JToken.Parse((string)t) : t);
        }

        public T Como<T>()
        {
            return Json().ToObject<T>();
        }
    }

    /// <summary>The answer: status, content type, body, and headers to add.</summary>
    public class Respuesta
    {
        public int Estado = 200;
        public string Tipo = "application/json";
        public byte[] Cuerpo;
        public Dictionary<string, string> Cabeceras = new Dictionary<string, string>();

        public static Respuesta De(object valor, int estado = 200)
        {
            return new Respuesta { Estado = estado, Cuerpo = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(valor)) };
        }
    }

    public static class Servidor
    {
        static readonly Dictionary<string, Func<Peticion, Respuesta>> Socios = new Dictionary<string, Func<Peticion, Respuesta>>
        {
            { "renvovel", Renvovel.Atender },
            { "convenio", Convenio.Atender },
            { "msp", Dispensacion.Atender },
            { "misueldo", MiSueldo.Atender },
            { "belmetra", Belmetra.Atender },
            { "canaldigital", CanalDigital.Atender },
            { "salud", Salud.Atender },
        };

        public static void Main(string[] args)
        {
            string prefijo = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8070") + "/";
            HttpListener escucha = new HttpListener();
            escucha.Prefixes.Add(prefijo);
            escucha.Start();
            Console.WriteLine("Servicios de los socios (reemplazo) escuchando en " + prefijo);
            while (true)
            {
                HttpListenerContext contexto = escucha.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Atender(contexto); });
            }
        }

        static void Atender(HttpListenerContext contexto)
        {
            Respuesta respuesta;
            try
            {
                string[] partes = contexto.Request.Url.AbsolutePath.Trim('/').Split(new[] { '/' }, 2);
                Peticion peticion = new Peticion
                {
                    Metodo = contexto.Request.HttpMethod,
                    Ruta = partes.Length > 1 ? HttpUtility.UrlDecode(partes[1]) : "",
                    Cabeceras = (WebHeaderCollection)contexto.Request.Headers,
                };
                using (StreamReader lector = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                    peticion.Cuerpo = lector.ReadToEnd();
                if ((contexto.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                {
                    var formulario = HttpUtility.ParseQueryString(peticion.Cuerpo);
                    foreach (string clave in formulario.AllKeys.Where(k => k != null))
                        peticion.Formulario[clave] = formulario[clave];
                }
                foreach (string clave in contexto.Request.QueryString.AllKeys.Where(k => k != null))
                    peticion.Formulario[clave] = contexto.Request.QueryString[clave];
                Func<Peticion, Respuesta> socio;
                respuesta = Socios.TryGetValue(partes[0], out socio) ? socio(peticion) ?? NoExiste(peticion) : NoExiste(peticion);
                Console.WriteLine(peticion.Metodo + " " + contexto.Request.Url.AbsolutePath + " " + peticion.Cuerpo + " -> " + respuesta.Estado);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                respuesta = Respuesta.De(new { error = "Petición no válida: " + ex.Message }, 400);
            }
            try
            {
                contexto.Response.KeepAlive = false;  // as ws_pventa's host: no idle connection for the client to reuse
                contexto.Response.StatusCode = respuesta.Estado;
                contexto.Response.ContentType = respuesta.Tipo;
                foreach (var cabecera in respuesta.Cabeceras)
                    contexto.Response.AddHeader(cabecera.Key, cabecera.Value);
                contexto.Response.ContentLength64 = respuesta.Cuerpo.Length;
                contexto.Response.OutputStream.Write(respuesta.Cuerpo, 0, respuesta.Cuerpo.Length);
                contexto.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        static Respuesta NoExiste(Peticion peticion)
        {
            return Respuesta.De(new { error = "No existe " + peticion.Metodo + " " + peticion.Ruta }, 404);
        }

        /// <summary>A number from a text, the same for the same text.</summary>
        public static int Numero(string texto, int modulo)
        {
            long n = 17;
            foreach (char c in texto ?? "")
                n = (n * 31 + c) % 999999937;
            return (int)(n % modulo);
        }

        /// <summary>An Ecuadorian identity card (cédula) number: ten digits, province 01-24 or 30, modulus 10 check digit.</summary>
        public static bool CedulaValida(string cedula)
        {
            if (cedula == null || cedula.Length != 10 || !cedula.All(char.IsDigit))
                return false;
            int provincia = int.Parse(cedula.Substring(0, 2));
            if ((provincia < 1 || provincia > 24) && provincia != 30)
                return false;
            int suma = 0;
            for (int i = 0; i < 9; i++)
            {
                int d = (cedula[i] - '0') * (i % 2 == 0 ? 2 : 1);
                suma += d > 9 ? d - 9 : d;
            }
            return (10 - suma % 10) % 10 == cedula[9] - '0';
        }
    }
}
