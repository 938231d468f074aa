// Replacement for the maker's barcode library FarmaBarCode (not in the tree): draws the barcode
// image through the ZXing.Net package, with only the members that the program calls.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace FarmaBarCode
{
    public enum eTiposCodigo
    {
        Code128B
    }

    public class TBarCode
    {
        /// <summary>The barcode of texto as an image of the given height; mostrarTexto prints the text under it.</summary>
        public Image GetBarCode(string texto, eTiposCodigo tipo, int alto, bool mostrarTexto, string anchoBarra, string nombre)
        {
            BarcodeWriter escritor = new BarcodeWriter();
            escritor.Format = BarcodeFormat.CODE_128;
            escritor.Options = new EncodingOptions { Height = alto, PureBarcode = !mostrarTexto, Margin = 0 };
            return escritor.Write(texto);
        }
    }
}
