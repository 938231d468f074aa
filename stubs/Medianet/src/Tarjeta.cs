// The card checks that the card-switch stand-ins share (stubs/Medianet, and stubs/DataFast, which links this file):
// a card's track 2 ("number=YYMM..."), its number's Luhn check digit, its expiry, and its brand by its first digits.
using System;
using System.Globalization;
using System.Linq;

namespace Medianet
{
    public static class Tarjeta
    {
        public static bool Digitos(string valor)
        {
            return valor.Length > 0 && valor.All(char.IsDigit);
        }

        /// <summary>The answer code for the card of a track 2: 00, 30 malformed, 14 number failing the Luhn check, 54 expired.</summary>
        public static string Revisar(string track2, DateTime hoy)
        {
            string[] track = track2.Trim().Split('=');
            if (track.Length != 2 || track[0].Length < 13 || track[0].Length > 19 || !Digitos(track[0]) || track[1].Length < 4 || !Digitos(track[1].Substring(0, 4)))
                return "30";
            if (!Luhn(track[0]))
                return "14";
            int anio = 2000 + int.Parse(track[1].Substring(0, 2)), mes = int.Parse(track[1].Substring(2, 2));
            if (mes < 1 || mes > 12)
                return "30";
            if (anio < hoy.Year || (anio == hoy.Year && mes < hoy.Month))
                return "54";
            return "00";
        }

        static bool Luhn(string pan)
        {
            int suma = 0;
            for (int i = 0; i < pan.Length; i++)
            {
                int d = pan[pan.Length - 1 - i] - '0';
                if (i % 2 == 1 && (d *= 2) > 9)
                    d -= 9;
                suma += d;
            }
            return suma % 10 == 0;
        }

        /// <summary>Six digits (100000-999999) from a text, the same for the same text.</summary>
        public static string Autorizacion(string texto)
        {
            long n = 17;
            foreach (char c in texto)
                n = (n * 31 + c) % 999983;
            return (n % 900000 + 100000).ToString(CultureInfo.InvariantCulture);
        }

        public static string Marca(string pan)
        {
            if (pan.StartsWith("4")) return "VISA";
            if (pan.StartsWith("34") || pan.StartsWith("37")) return "AMERICAN EXPRESS";
            if (pan.StartsWith("36") || pan.StartsWith("38")) return "DINERS";
            if (pan.Length > 1 && pan[0] == '5' && pan[1] >= '1' && pan[1] <= '5') return "MASTERCARD";
            return "TARJETA";
        }
    }
}
