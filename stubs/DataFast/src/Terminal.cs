// Stand-in for the DataFast card terminal that 002's Credito.ProcesarTarjeta and 016's FormasPago.Clases.ProcesarTarjeta
// talk to through a shared folder: the till writes its request into Entra<local>.dat when that file starts with '*'
// (free), and reads the answer from R<local><caja>.dat once that file no longer starts with '*'. The terminal, the
// card reader and the bank behind them are not rebuilt: this program watches the folder, answers each request in the
// layout that ProcesarTarjeta reads, from the request itself, and frees Entra<local>.dat again. A well-formed sale (1)
// or void (3) is approved with an authorisation number computed from the request; a malformed one is refused with 30,
// a card number that fails the Luhn check with 14, an expired card with 54 (ProcesarTarjeta shows DF_RESPUESTAS' text).
// It keeps Entra<Oficina>.dat and Enviados/ in the folder. Start: mono bin/DataFast.exe [carpeta] (the setting CarpetaDataFast).
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Medianet;

namespace DataFast
{
    public static class Terminal
    {
        const int LargoArchivo = 501;
        static readonly string Libre = "*".PadRight(LargoArchivo, ' ');

        public static void Main(string[] args)
        {
            string carpeta = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["CarpetaDataFast"];
            Directory.CreateDirectory(Path.Combine(carpeta, "Enviados"));
            string entrada = Path.Combine(carpeta, "Entra" + ConfigurationManager.AppSettings["Oficina"] + ".dat");
            if (!File.Exists(entrada))
                File.WriteAllText(entrada, Libre);
            Console.WriteLine("DataFast (reemplazo) atendiendo la carpeta " + carpeta);
            while (true)
            {
                foreach (string archivo in Directory.GetFiles(carpeta, "Entra*.dat"))
                {
                    try
                    {
                        Atender(carpeta, archivo);
                    }
                    catch (IOException ex)
                    {
                        Console.Error.WriteLine(ex.Message);
                    }
                }
                Thread.Sleep(100);
            }
        }

        static void Atender(string carpeta, string archivo)
        {
            string peticion = File.ReadAllText(archivo);
            if (peticion.Length == 0 || peticion[0] == '*')
                return;
            Thread.Sleep(100);
            peticion = File.ReadAllText(archivo).TrimEnd('\r', '\n');
            string local = Path.GetFileNameWithoutExtension(archivo).Substring("Entra".Length);
            string respuesta = Responder(peticion, DateTime.Now);
            int l = Largo(peticion);
            string caja = peticion.Length >= 35 + l ? peticion.Substring(32 + l, 3) : "";
            // The till names its answer file with its till number as it has it; the request carries it padded with zeros.
            string[] destinos = Directory.GetFiles(carpeta, "R" + local + "*.dat")
                .Where(r => Path.GetFileNameWithoutExtension(r).Substring(1 + local.Length).PadRight(3, '0') == caja).ToArray();
            if (destinos.Length == 0)
                destinos = new[] { Path.Combine(carpeta, "R" + local + caja.TrimEnd('0') + ".dat") };
            foreach (string destino in destinos)
                File.WriteAllText(destino, respuesta);
            File.WriteAllText(archivo, Libre);
            Console.WriteLine("< " + peticion.TrimEnd() + Environment.NewLine + "> " + respuesta.TrimEnd());
        }

        /// <summary>The card number's length in the request (14, else 16).</summary>
        static int Largo(string peticion)
        {
            return peticion.Length >= 3 && peticion.Substring(1, 2) == "14" ? 14 : 16;
        }

        /// <summary>The answer: the request up to the interest, with the authorisation (6), the answer code (2), the batch (6)
        /// and the interest (12) filled in and the masked card number, then the issuing bank (50), the acquirer (50), the
        /// total (12), the message (80), padded to the file's 501 characters.</summary>
        public static string Responder(string peticion, DateTime hoy)
        {
            int l = Largo(peticion);
            string codigo = Revisar(peticion, l, hoy);
            if (codigo != "00")
            {
                string prefijo = peticion.PadRight(53 + l).Substring(0, 53 + l);
                return (prefijo.Substring(0, 39 + l) + "000000" + prefijo.Substring(45 + l, 6) + codigo).PadRight(LargoArchivo, ' ');
            }
            int t2 = int.Parse(peticion.Substring(61 + l, 2));
            string pan = peticion.Substring(63 + l, t2).Split('=')[0];
            string autorizacion = peticion[0] == '3' ? peticion.Substring(39 + l, 6) : NumeroAutorizacion(peticion);
            string valor = peticion.Substring(7 + l, 12);
            string texto = (peticion[0] == '3' ? "ANULACION APROBADA" : "APROBADA") + " AUT " + autorizacion + " TARJETA XXXX" + pan.Substring(pan.Length - 4);
            return (peticion.Substring(0, 3) + Enmascarar(pan).PadRight(l).Substring(0, l) + peticion.Substring(3 + l, 36)
                + autorizacion + peticion.Substring(45 + l, 6) + codigo + peticion.Substring(53 + l, 22 + t2)
                + hoy.ToString("yyMMdd", CultureInfo.InvariantCulture) + "000000000000"
                + Tarjeta.Marca(pan).PadRight(50) + "DATAFAST".PadRight(50) + valor + texto.PadRight(80)).PadRight(LargoArchivo, ' ');
        }

        static string Revisar(string peticion, int l, DateTime hoy)
        {
            if (peticion.Length < 97 + l || (peticion[0] != '1' && peticion[0] != '3') || !Tarjeta.Digitos(peticion.Substring(1, 2)))
                return "30";
            if (!Tarjeta.Digitos(peticion.Substring(7 + l, 12)) || !Tarjeta.Digitos(peticion.Substring(19 + l, 10)) || !Tarjeta.Digitos(peticion.Substring(45 + l, 6))
                || !Tarjeta.Digitos(peticion.Substring(61 + l, 2)) || (peticion[0] == '3' && !Tarjeta.Digitos(peticion.Substring(39 + l, 6))))
                return "30";
            int t2 = int.Parse(peticion.Substring(61 + l, 2));
            if (peticion.Length < 97 + l + t2 || !Tarjeta.Digitos(peticion.Substring(63 + l + t2, 12)))
                return "30";
            return Tarjeta.Revisar(peticion.Substring(63 + l, t2), hoy);
        }

        static string Enmascarar(string pan)
        {
            return pan.Substring(0, 6) + new string('X', pan.Length - 10) + pan.Substring(pan.Length - 4);
        }

        /// <summary>Six digits from the office, till, audit number, amount and card of the request.</summary>
        static string NumeroAutorizacion(string peticion)
        {
            int l = Largo(peticion);
            return Tarjeta.Autorizacion(peticion.Substring(7 + l, 12) + peticion.Substring(29 + l, 6) + peticion.Substring(45 + l, 6) + peticion.Substring(63 + l, int.Parse(peticion.Substring(61 + l, 2))));
        }
    }
}
