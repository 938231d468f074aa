// Replacement for the EaseSoft .NET barcode control (commercial, not in the tree and served by no
// registry), with only the members that 043 calls: the control draws the text to encode in the chosen
// symbology, with the text under the bars, through the ZXing.Net package.
using System.Drawing;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace EaseSoftBarcode
{
    public enum Symbology
    {
        Code39
    }

    public class EaseWinControl : Control
    {
        public Symbology SymbologyID { get; set; }

        public string TextToEncode { get; set; }

        /// <summary>The barcode of TextToEncode, 150 pixels high with its text under the bars.</summary>
        public Image Picture
        {
            get
            {
                BarcodeWriter escritor = new BarcodeWriter();
                escritor.Format = BarcodeFormat.CODE_39;
                escritor.Options = new EncodingOptions { Height = 150, Margin = 10, PureBarcode = false };
                return escritor.Write(TextToEncode);
            }
        }
    }
}
