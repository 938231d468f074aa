using System.Drawing;

namespace Credito.Properties
{
    /// <summary>The part's images: the void button's icon (a blank image).</summary>
    internal static class Resources
    {
        internal static Bitmap IconosEliminar
        {
            get { return new Bitmap(1, 1); }
        }
    }
}
