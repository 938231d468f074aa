// Stand-in for the customer display that 034's ProcesosMonitor signals over TCP (at the IP|port of tbl_tablas
// MONITOR/IPADDRESS_PUERTO): after writing what to show beside the program, ProcesosMonitor connects, sends
// "leer" and closes. The display program is not rebuilt: this one accepts each connection and appends what
// arrived (if anything), with the time, to <carpeta>/senales.txt, where it can be looked at.
// Start: mono bin/PantallaCliente.exe [puerto] [carpeta] (8072, <temp>/PantallaCliente).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PantallaCliente
{
    public static class Pantalla
    {
        static readonly object Bloqueo = new object();

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8072;
            string carpeta = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "PantallaCliente");
            Directory.CreateDirectory(carpeta);
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("Pantalla del cliente (reemplazo) escuchando en 127.0.0.1:" + puerto);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate { Atender(cliente, Path.Combine(carpeta, "senales.txt")); });
            }
        }

        static void Atender(TcpClient cliente, string archivo)
        {
            try
            {
                using (cliente)
                {
                    MemoryStream recibido = new MemoryStream();
                    cliente.GetStream().CopyTo(recibido);
                    string senal = Encoding.ASCII.GetString(recibido.ToArray());
                    if (senal.Length == 0)
                        return;
                    lock (Bloqueo)
                        File.AppendAllText(archivo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + senal + Environment.NewLine);
                    Console.WriteLine("Señal: " + senal);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }
    }
}
