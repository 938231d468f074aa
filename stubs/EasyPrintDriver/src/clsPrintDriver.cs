// Stand-in for the maker's receipt-printer driver EasyPrintDriver (the thermal printer and its cash
// drawer are a device, not rebuilt here). It lets the program's printing code run: each receipt
// handed to Print_Imprime is appended, as the markup it came in, to <temp>/EasyPrintDriver/<printer>.txt.
using System;
using System.Drawing;
using System.IO;

namespace EasyPrintDriver
{
    public class clsPrintDriver
    {
        public bool AbrirCajonero { get; set; }

        public Image Imagen { get; set; }

        public Image ImagenBarras { get; set; }

        public void Print_Imprime(ref string texto, ref string nombreImpresora, ref string impresion)
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "EasyPrintDriver");
            Directory.CreateDirectory(carpeta);
            File.AppendAllText(Path.Combine(carpeta, nombreImpresora + ".txt"), texto + Environment.NewLine);
        }
    }

    public static class TMemoryClear
    {
        public static void FlushMemory()
        {
            GC.Collect();
        }
    }
}
