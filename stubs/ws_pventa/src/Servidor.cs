// Host of the ASMX replacements (stubs/ws_pventa, and stubs/WS_Credito, ws_bodega, ws_ordenconsumo, which link this
// file): serves ASP.NET applications, each a folder with its .asmx, web.config and bin/, at their virtual paths on one
// port of 127.0.0.1, as xsp4 serves several (--applications): through Mono's System.Web (ApplicationHost and
// HttpRuntime), the runtime that xsp4 hosts pages with. Debian's xsp4 4.2 does not start under Mono 6.8 (its server
// class names TLS types that Mono.Security no longer has), so this small host takes its place: HttpListener receives
// each request, and the application whose path begins its URL runs it in its own domain and hands back the answer.
// Start: mono bin/ws_pventa.dll [puerto [/ruta:carpeta ...]] (8081; by default this folder at /ws_puntoventa).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WsPventa
{
    public class Servidor : MarshalByRefObject
    {
        public const string RutaVirtual = "/ws_puntoventa";

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8081;
            List<string> aplicaciones = new List<string>();
            for (int i = 1; i < args.Length; i++)
                aplicaciones.Add(args[i]);
            if (aplicaciones.Count == 0)
                aplicaciones.Add(RutaVirtual + ":" + Path.GetDirectoryName(Path.GetDirectoryName(typeof(Servidor).Assembly.Location)));

            // Each application's own copy of this class (its bin/<carpeta>.dll), created in its domain.
            Dictionary<string, object> servidores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            HttpListener escucha = new HttpListener();
            foreach (string aplicacion in aplicaciones)
            {
                string ruta = aplicacion.Substring(0, aplicacion.IndexOf(':'));
                string carpeta = Path.GetFullPath(aplicacion.Substring(ruta.Length + 1));
                Type tipo = Assembly.LoadFrom(Path.Combine(carpeta, "bin", Path.GetFileName(carpeta) + ".dll")).GetType(typeof(Servidor).FullName);
                servidores[ruta] = ApplicationHost.CreateApplicationHost(tipo, ruta, carpeta);
                escucha.Prefixes.Add("http://127.0.0.1:" + puerto + ruta + "/");
                Console.WriteLine("escuchando en http://127.0.0.1:" + puerto + ruta + "/ (" + carpeta + ")");
            }
            escucha.Start();
            while (true)
            {
                HttpListenerContext contexto = escucha.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Atender(contexto, servidores); });
            }
        }

        /// <summary>Hands the request to the application whose path begins its URL, and sends back its answer.</summary>
        static void Atender(HttpListenerContext contexto, Dictionary<string, object> servidores)
        {
            try
            {
                HttpListenerRequest solicitud = contexto.Request;
                object servidor = servidores["/" + solicitud.Url.AbsolutePath.Split('/')[1]];
                byte[] cuerpo;
                using (MemoryStream entrada = new MemoryStream())
                {
                    solicitud.InputStream.CopyTo(entrada);
                    cuerpo = entrada.ToArray();
                }
                string[][] cabeceras = new string[solicitud.Headers.Count][];
                for (int i = 0; i < cabeceras.Length; i++)
                    cabeceras[i] = new string[] { solicitud.Headers.GetKey(i), solicitud.Headers.Get(i) };
                object[] respuesta = (object[])servidor.GetType().GetMethod("Procesar").Invoke(servidor, new object[] { solicitud.HttpMethod,
                    solicitud.RawUrl, solicitud.Url.AbsolutePath, solicitud.Url.Query.TrimStart('?'), solicitud.ProtocolVersion.ToString(),
                    solicitud.RemoteEndPoint.Address.ToString(), solicitud.LocalEndPoint.Port, cabeceras, cuerpo });
                HttpListenerResponse salida = contexto.Response;
                // Each answer closes its connection: Mono's HttpListener closes a kept-alive connection after 15 s idle, and
                // Mono's HttpWebRequest that reuses such a connection then waits out its whole timeout.
                salida.KeepAlive = false;
                salida.StatusCode = (int)respuesta[0];
                salida.StatusDescription = (string)respuesta[1];
                foreach (string[] cabecera in (string[][])respuesta[2])
                {
                    if (cabecera[0].Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        salida.ContentType = cabecera[1];
                    else if (!cabecera[0].Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !cabecera[0].Equals("Connection", StringComparison.OrdinalIgnoreCase)
                        && !cabecera[0].Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                        salida.Headers[cabecera[0]] = cabecera[1];
                }
                byte[] datos = (byte[])respuesta[3];
                salida.ContentLength64 = datos.Length;
                salida.OutputStream.Write(datos, 0, datos.Length);
                salida.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                contexto.Response.Abort();
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Runs in the application's domain: one request, as HttpRuntime runs it; answers its status, description,
        /// headers and body.
        /// </summary>
        public object[] Procesar(string metodo, string url, string ruta, string consulta, string version, string remoto, int puerto,
            string[][] cabeceras, byte[] cuerpo)
        {
            Peticion peticion = new Peticion(metodo, url, ruta, consulta, version, remoto, puerto, cabeceras, cuerpo);
            HttpRuntime.ProcessRequest(peticion);
            peticion.Terminada.WaitOne();
            return new object[] { peticion.Estado, peticion.Descripcion, peticion.Cabeceras.ToArray(), peticion.Salida.ToArray() };
        }
    }

    /// <summary>One HTTP request, as HttpRuntime reads and answers it.</summary>
    class Peticion : HttpWorkerRequest
    {
        readonly string metodo, url, ruta, consulta, version, remoto;
        readonly int puerto;
        readonly string[][] cabeceras;
        readonly MemoryStream entrada;
        public readonly ManualResetEvent Terminada = new ManualResetEvent(false);
        public int Estado = 200;
        public string Descripcion = "OK";
        public readonly List<string[]> Cabeceras = new List<string[]>();
        public readonly MemoryStream Salida = new MemoryStream();

        public Peticion(string metodo, string url, string ruta, string consulta, string version, string remoto, int puerto, string[][] cabeceras, byte[] cuerpo)
        {
            this.metodo = metodo;
            this.url = url;
            this.ruta = ruta;
            this.consulta = consulta;
            this.version = version;
            this.remoto = remoto;
            this.puerto = puerto;
            this.cabeceras = cabeceras;
            entrada = new MemoryStream(cuerpo);
        }

        public override string GetUriPath() { return ruta; }
        public override string GetQueryString() { return consulta; }
        public override string GetRawUrl() { return url; }
        public override string GetHttpVerbName() { return metodo; }
        public override string GetHttpVersion() { return "HTTP/" + version; }
        public override string GetRemoteAddress() { return remoto; }
        public override int GetRemotePort() { return 0; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return puerto; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetFilePathTranslated() { return MapPath(GetUriPath()); }
        public override string GetPathInfo() { return ""; }

        public override string MapPath(string rutaVirtual)
        {
            string resto = rutaVirtual.Length > GetAppPath().Length ? rutaVirtual.Substring(GetAppPath().Length).TrimStart('/') : "";
            return Path.Combine(GetAppPathTranslated(), resto);
        }

        public override string GetKnownRequestHeader(int indice) { return GetUnknownRequestHeader(GetKnownRequestHeaderName(indice)); }

        public override string GetUnknownRequestHeader(string nombre)
        {
            foreach (string[] cabecera in cabeceras)
                if (cabecera[0].Equals(nombre, StringComparison.OrdinalIgnoreCase))
                    return cabecera[1];
            return null;
        }

        public override string[][] GetUnknownRequestHeaders() { return cabeceras; }
        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }
        public override int ReadEntityBody(byte[] buffer, int size) { return entrada.Read(buffer, 0, size); }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Estado = statusCode;
            Descripcion = statusDescription;
        }

        public override void SendKnownResponseHeader(int indice, string valor) { SendUnknownResponseHeader(GetKnownResponseHeaderName(indice), valor); }
        public override void SendUnknownResponseHeader(string nombre, string valor) { Cabeceras.Add(new string[] { nombre, valor }); }
        public override void SendResponseFromMemory(byte[] data, int length) { Salida.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] datos = new byte[length];
            using (FileStream archivo = File.OpenRead(filename))
            {
                archivo.Seek(offset, SeekOrigin.Begin);
                archivo.Read(datos, 0, datos.Length);
            }
            SendResponseFromMemory(datos, datos.Length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Terminada.Set(); }
    }
}
