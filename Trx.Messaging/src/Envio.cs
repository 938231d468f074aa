/*
 * Sends one framed message over TCP and waits for its framed reply. Envio_requerimiento connects
 * within the timeout, writes a two-byte length and then the ASCII body. It then reads the reply's
 * two-byte length and exactly that many bytes through Leer. It may append both texts to a log
 * before returning the reply. A new connection is opened and disposed on every call, so calls
 * share nothing but the log file.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Trx.Messaging
{
    /// <summary>
    /// The exchange with the card switch (016's Medianet): one request over TCP and its reply, each an ASCII text
    /// behind a two-byte length (high byte first). With either log flag at 1 the exchange is appended to
    /// &lt;temp&gt;/Trx.Messaging/envio.log.
    /// </summary>
    public static class Envio
    {
        public static string Envio_requerimiento(string ip, int puerto, int timeout, string mensaje, int grabaLogTransaccion, int grabaLogMensaje)
        {
            using (TcpClient cliente = new TcpClient())
            {
                // BeginConnect plus a wait on its handle bounds the connect attempt to timeout
                // milliseconds.
                IAsyncResult conexion = cliente.BeginConnect(ip, puerto, null, null);
                if (!conexion.AsyncWaitHandle.WaitOne(timeout))
                    throw new TimeoutException("No hay conexión con el switch " + ip + ":" + puerto);
                cliente.EndConnect(conexion);
                // The same limit then applies to each write and read; a slower reply makes the
                // stream throw an IOException.
                cliente.SendTimeout = cliente.ReceiveTimeout = timeout;
                NetworkStream flujo = cliente.GetStream();
                // Characters outside ASCII become '?', so the byte count equals the character
                // count.
                byte[] cuerpo = Encoding.ASCII.GetBytes(mensaje);
                // High byte then low byte: 300 bytes are sent as 0x01 0x2C. Only the low 16 bits
                // are written, so the body must stay under 65536 bytes.
                flujo.Write(new byte[] { (byte)(cuerpo.Length >> 8), (byte)cuerpo.Length }, 0, 2);
                flujo.Write(cuerpo, 0, cuerpo.Length);
                byte[] largo = Leer(flujo, 2);
                // The reply length is rebuilt the same way: 0x00 0x96 gives 150 bytes.
                string respuesta = Encoding.ASCII.GetString(Leer(flujo, (largo[0] << 8) | largo[1]));
                if (grabaLogTransaccion == 1 || grabaLogMensaje == 1)
                {
                    string carpeta = Path.Combine(Path.GetTempPath(), "Trx.Messaging");
                    Directory.CreateDirectory(carpeta);
                    // Each entry is a time, host and port line, then the request after "> " and
                    // the reply after "< ".
                    File.AppendAllText(Path.Combine(carpeta, "envio.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ip + ":" + puerto + Environment.NewLine +
                        "> " + mensaje + Environment.NewLine + "< " + respuesta + Environment.NewLine);
                }
                return respuesta;
            }
        }

        private static byte[] Leer(NetworkStream flujo, int cantidad)
        {
            byte[] datos = new byte[cantidad];
            int leidos = 0;
            while (leidos < cantidad)
            {
                // Read may return fewer bytes than asked, so the loop keeps reading at the current
                // offset until cantidad bytes have arrived.
                int n = flujo.Read(datos, leidos, cantidad - leidos);
                // Zero bytes means the peer closed before the frame was complete.
                if (n == 0)
                    throw new IOException("El switch cerró la conexión");
                leidos += n;
            }
            return datos;
        }
    }
}
