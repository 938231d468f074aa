/*
 * Each property creates a new 1×1 bitmap on every get, so every caller receives its own separate
 * image and the buttons show no picture.
 */
using System.Drawing;

namespace NotasCreditos.Properties
{
    /// <summary>The screens' button images (blank images).</summary>
    internal static class Resources
    {
        internal static Bitmap BarcarArch { get { return new Bitmap(1, 1); } }
        internal static Bitmap Subir { get { return new Bitmap(1, 1); } }
        internal static Bitmap anadir { get { return new Bitmap(1, 1); } }
        internal static Bitmap export { get { return new Bitmap(1, 1); } }
        internal static Bitmap ver { get { return new Bitmap(1, 1); } }
        internal static Bitmap borrar { get { return new Bitmap(1, 1); } }
    }
}
