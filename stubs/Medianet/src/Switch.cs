// Stand-in for the Medianet card switch that 016's FormasPago.Clases.Medianet talks to through
// Trx.Messaging.Envio (TCP, each message an ASCII text behind a two-byte length, high byte first). The
// real switch and the banks behind it are not rebuilt: this program answers each request frame in the
// layout that Medianet reads, from the frame itself. A well-formed sale (01, 02), void (03) or reversal
// (04) is approved with an authorisation number computed from the frame; a malformed frame is refused
// with 30 (format error), a card number that fails the Luhn check with 14, an expired card with 54.
// Start: mono bin/Medianet.exe [puerto] (8071; DF_PARAMETROSCOMPANIA.ipservidor/puerto point here).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Medianet
{
    public static class Switch
    {
        // The request as Medianet.ArmarTrama writes it: field start and length.
        const int TipoTx = 0, Track2 = 10, Monto = 54, BaseIva = 66, BaseNoIva = 78, Iva = 90, Secuencial = 138, Hora = 144,
            Fecha = 150, Autorizacion = 158, Tid = 164, Mid = 172, Lote = 187, LargoTrama = 304;

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8071;
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("Medianet (reemplazo) escuchando en 127.0.0.1:" + puerto);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate { Atender(cliente); });
            }
        }

        static void Atender(TcpClient cliente)
        {
            try
            {
                using (cliente)
                {
                    NetworkStream flujo = cliente.GetStream();
                    byte[] largo = Leer(flujo, 2);
                    string trama = Encoding.ASCII.GetString(Leer(flujo, (largo[0] << 8) | largo[1]));
                    byte[] respuesta = Encoding.ASCII.GetBytes(Responder(trama, DateTime.Now));
                    flujo.Write(new byte[] { (byte)(respuesta.Length >> 8), (byte)respuesta.Length }, 0, 2);
                    flujo.Write(respuesta, 0, respuesta.Length);
                    Console.WriteLine("< " + trama + Environment.NewLine + "> " + Encoding.ASCII.GetString(respuesta));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        static byte[] Leer(NetworkStream flujo, int cantidad)
        {
            byte[] datos = new byte[cantidad];
            for (int leidos = 0, n; leidos < cantidad; leidos += n)
                if ((n = flujo.Read(datos, leidos, cantidad - leidos)) == 0)
                    throw new IOException("El cliente cerró la conexión");
            return datos;
        }

        /// <summary>The answer: type (2), code (2), short text (20), sequence, time and date echoed (20), authorisation (6),
        /// 8 blank, interest (12) and its VAT (12), message (80), card group (60), acquirer network (60), 14 blank, terminal (8).</summary>
        public static string Responder(string trama, DateTime hoy)
        {
            string tipo = trama.Length >= 2 ? trama.Substring(0, 2) : "00";
            string codigo = Revisar(trama, hoy);
            if (codigo != "00")
                return (tipo + codigo + Texto(codigo).PadRight(20)).PadRight(LargoTrama);
            string pan = Campo(trama, Track2, 37).Split('=')[0];
            string autorizacion = tipo == "03" ? Campo(trama, Autorizacion, 6) : Tarjeta.Autorizacion(trama.Substring(Tid, 23) + trama.Substring(Secuencial, 6) + trama.Substring(Monto, 12) + trama.Substring(Track2, 37));
            return tipo + codigo + "APROBADA".PadRight(20) + trama.Substring(Secuencial, 20) + autorizacion + new string(' ', 8)
                + "000000000000" + "000000000000"
                + ("APROBADA AUT " + autorizacion + " TARJETA XXXX" + pan.Substring(pan.Length - 4)).PadRight(80)
                + Tarjeta.Marca(pan).PadRight(60) + "MEDIANET".PadRight(60) + new string(' ', 14) + trama.Substring(Tid, 8);
        }

        static string Revisar(string trama, DateTime hoy)
        {
            if (trama.Length != LargoTrama || !new[] { "01", "02", "03", "04" }.Contains(trama.Substring(TipoTx, 2))
                || !new[] { Monto, BaseIva, BaseNoIva, Iva }.All(i => Tarjeta.Digitos(Campo(trama, i, 12)))
                || !Tarjeta.Digitos(Campo(trama, Secuencial, 6)) || !Tarjeta.Digitos(Campo(trama, Hora, 6)) || !Tarjeta.Digitos(Campo(trama, Fecha, 8))
                || !Tarjeta.Digitos(Campo(trama, Lote, 6)) || Campo(trama, Tid, 8).Trim() == "" || Campo(trama, Mid, 15).Trim() == ""
                || (trama.Substring(TipoTx, 2) == "03" && !Tarjeta.Digitos(Campo(trama, Autorizacion, 6))))
                return "30";
            return Tarjeta.Revisar(Campo(trama, Track2, 37), hoy);
        }

        static string Campo(string trama, int inicio, int largo)
        {
            return trama.Substring(inicio, largo);
        }

        static string Texto(string codigo)
        {
            return codigo == "14" ? "TARJETA INVALIDA" : codigo == "54" ? "TARJETA EXPIRADA" : "ERROR DE FORMATO";
        }
    }
}
