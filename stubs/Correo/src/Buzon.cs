// Stand-in for the mail server (SMTP) that 024's ADEnvioCorreo, 028's ADMEnvioCorreo and 037's ADEnvioCorreo send
// through (the address of the settings PUNTOVENTA/SERVIDORCORREO and RECEPCION/SERVIDORCORREO, the port of
// system.net/mailSettings in PuntoVenta/App.config). Nothing is delivered: each message that it receives is written,
// as the client sent it, to <carpeta>/<fecha>-<n>.eml, preceded by the envelope's sender and recipients as
// X-Remitente and X-Destinatario headers. Start: mono bin/Correo.exe [puerto] [carpeta] (2525, <temp>/Correo).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Correo
{
    public static class Buzon
    {
        static int numero;

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 2525;
            string carpeta = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "Correo");
            Directory.CreateDirectory(carpeta);
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("Correo (reemplazo) escuchando en 127.0.0.1:" + puerto + ", mensajes en " + carpeta);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate { Atender(cliente, carpeta); });
            }
        }

        static void Atender(TcpClient cliente, string carpeta)
        {
            try
            {
                using (cliente)
                using (StreamReader lector = new StreamReader(cliente.GetStream(), Encoding.UTF8))
                using (StreamWriter escritor = new StreamWriter(cliente.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
                {
                    string remitente = null;
                    List<string> destinatarios = new List<string>();
                    escritor.WriteLine("220 localhost SMTP (reemplazo)");
                    string linea;
                    while ((linea = lector.ReadLine()) != null)
                    {
                        // Only the first four characters are compared, so a line such as MAILX is
                        // taken as MAIL. Every command outside this chain gets 502, including VRFY
                        // and HELP, although SMTP requires a server to support VRFY.
                        string orden = linea.Length >= 4 ? linea.Substring(0, 4).ToUpperInvariant() : linea.ToUpperInvariant();
                        // The 250 reply to EHLO is one line that advertises no extensions, so an
                        // SMTP client uses none of them: it neither authenticates nor starts TLS,
                        // unlike with a server that offers AUTH or STARTTLS.
                        if (orden == "HELO" || orden == "EHLO")
                            escritor.WriteLine("250 localhost");
                        else if (orden == "MAIL")
                        {
                            remitente = Direccion(linea);
                            destinatarios.Clear();
                            escritor.WriteLine("250 OK");
                        }
                        else if (orden == "RCPT")
                        {
                            if (remitente == null)
                                escritor.WriteLine("503 Falta MAIL FROM");
                            else
                            {
                                destinatarios.Add(Direccion(linea));
                                escritor.WriteLine("250 OK");
                            }
                        }
                        else if (orden == "DATA")
                        {
                            if (destinatarios.Count == 0)
                            {
                                escritor.WriteLine("503 Falta RCPT TO");
                                continue;
                            }
                            escritor.WriteLine("354 Termine con <CRLF>.<CRLF>");
                            StringBuilder mensaje = new StringBuilder();
                            mensaje.Append("X-Remitente: " + remitente + "\r\n");
                            foreach (string destinatario in destinatarios)
                                mensaje.Append("X-Destinatario: " + destinatario + "\r\n");
                            while ((linea = lector.ReadLine()) != null && linea != ".")
                                mensaje.Append((linea.StartsWith("..") ? linea.Substring(1) : linea) + "\r\n");
                            string archivo = Path.Combine(carpeta, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Interlocked.Increment(ref numero) + ".eml");
                            File.WriteAllText(archivo, mensaje.ToString());
                            Console.WriteLine("Mensaje de " + remitente + " a " + string.Join(", ", destinatarios) + ": " + archivo);
                            remitente = null;
                            destinatarios.Clear();
                            escritor.WriteLine("250 OK");
                        }
                        else if (orden == "RSET")
                        {
                            remitente = null;
                            destinatarios.Clear();
                            escritor.WriteLine("250 OK");
                        }
                        else if (orden == "NOOP")
                            escritor.WriteLine("250 OK");
                        else if (orden == "QUIT")
                        {
                            escritor.WriteLine("221 Adios");
                            break;
                        }
                        else
                            escritor.WriteLine("502 Orden no implementada");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        /// <summary>The address between the angle brackets of MAIL FROM:&lt;...&gt; or RCPT TO:&lt;...&gt;.</summary>
        static string Direccion(string linea)
        {
            int inicio = linea.IndexOf('<'), fin = linea.IndexOf('>');
            return inicio >= 0 && fin > inicio ? linea.Substring(inicio + 1, fin - inicio - 1) : linea.Substring(linea.IndexOf(':') + 1).Trim();
        }
    }
}
