// Host of the ws_pventa replacement: serves this folder (ws_pventa.asmx, web.config, bin/) as the ASP.NET
// application /ws_puntoventa on 127.0.0.1, through Mono's System.Web (ApplicationHost and HttpRuntime), the
// runtime that xsp4 hosts pages with. Debian's xsp4 4.2 does not start under Mono 6.8 (its server class
// names TLS types that Mono.Security no longer has), so this small host takes its place: HttpListener
// receives each request and HttpRuntime runs it. Start: mono bin/ws_pventa.dll [puerto] (8081).
using System;
using System.IO;
using System.Net;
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
            string carpeta = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Servidor).Assembly.Location));
            Servidor servidor = (Servidor)ApplicationHost.CreateApplicationHost(typeof(Servidor), RutaVirtual, carpeta);
            servidor.Escuchar("http://127.0.0.1:" + puerto + RutaVirtual + "/");
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>Runs in the application's domain: each request on its own pool thread.</summary>
        public void Escuchar(string prefijo)
        {
            HttpListener escucha = new HttpListener();
            escucha.Prefixes.Add(prefijo);
            escucha.Start();
            Console.WriteLine("ws_pventa escuchando en " + prefijo);
            while (true)
            {
                HttpListenerContext contexto = escucha.GetContext();
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        HttpRuntime.ProcessRequest(new Peticion(contexto));
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                        contexto.Response.Abort();
                    }
                });
            }
        }
    }

    /// <summary>One HTTP request of HttpListener, as HttpRuntime reads and answers it.</summary>
    class Peticion : HttpWorkerRequest
    {
        readonly HttpListenerContext contexto;

        public Peticion(HttpListenerContext contexto)
        {
            this.contexto = contexto;
        }

        HttpListenerRequest Solicitud { get { return contexto.Request; } }
        HttpListenerResponse Respuesta { get { return contexto.Response; } }

        public override string GetUriPath() { return Solicitud.Url.AbsolutePath; }
        public override string GetQueryString() { return Solicitud.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return Solicitud.RawUrl; }
        public override string GetHttpVerbName() { return Solicitud.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + Solicitud.ProtocolVersion; }
        public override string GetRemoteAddress() { return Solicitud.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return Solicitud.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return Solicitud.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return Solicitud.LocalEndPoint.Port; }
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

        public override string GetKnownRequestHeader(int indice) { return Solicitud.Headers[GetKnownRequestHeaderName(indice)]; }
        public override string GetUnknownRequestHeader(string nombre) { return Solicitud.Headers[nombre]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            string[][] cabeceras = new string[Solicitud.Headers.Count][];
            for (int i = 0; i < cabeceras.Length; i++)
                cabeceras[i] = new string[] { Solicitud.Headers.GetKey(i), Solicitud.Headers.Get(i) };
            return cabeceras;
        }

        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }
        public override int ReadEntityBody(byte[] buffer, int size) { return Solicitud.InputStream.Read(buffer, 0, size); }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Respuesta.StatusCode = statusCode;
            Respuesta.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int indice, string valor)
        {
            switch (indice)
            {
                case HeaderContentLength: Respuesta.ContentLength64 = long.Parse(valor); break;
                case HeaderContentType: Respuesta.ContentType = valor; break;
                case HeaderConnection: Respuesta.KeepAlive = !valor.Equals("close", StringComparison.OrdinalIgnoreCase); break;
                case HeaderTransferEncoding: break;
                default: SendUnknownResponseHeader(GetKnownResponseHeaderName(indice), valor); break;
            }
        }

        public override void SendUnknownResponseHeader(string nombre, string valor)
        {
            try
            {
                Respuesta.Headers[nombre] = valor;
            }
            catch (ArgumentException)
            {
                // A header that HttpListener sets itself.
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length) { Respuesta.OutputStream.Write(data, 0, length); }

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
        public override void FlushResponse(bool finalFlush) { Respuesta.OutputStream.Flush(); }
        public override void EndOfRequest() { Respuesta.Close(); }
    }
}
