/*
 * Supplies the button images as static properties, each returning a new 16x16 bitmap made by
 * Blanco. Nothing is cached, so every read allocates a new Bitmap. The caller that receives it
 * owns it and disposes it when done.
 */
using System.Drawing;

namespace SIC.Properties
{
    /// <summary>
    /// Imagenes de los botones. Las imagenes originales no estan en el proyecto: cada una es un
    /// cuadro en blanco de 16x16 que ocupa su lugar.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Bitmap(int, int) creates a 32bpp ARGB image of the given size.
        /// </summary>
        private static Bitmap Blanco()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Every property has the same body, so two reads of one name return two distinct objects
        /// that are not equal by reference.
        /// </summary>
        internal static Bitmap LO_16_icon { get { return Blanco(); } }
        internal static Bitmap accept { get { return Blanco(); } }
        internal static Bitmap add { get { return Blanco(); } }
        internal static Bitmap arrow_down { get { return Blanco(); } }
        internal static Bitmap arrow_left { get { return Blanco(); } }
        internal static Bitmap arrow_right { get { return Blanco(); } }
        internal static Bitmap calculator { get { return Blanco(); } }
        internal static Bitmap clipboard_text { get { return Blanco(); } }
        internal static Bitmap cog { get { return Blanco(); } }
        internal static Bitmap cross { get { return Blanco(); } }
        internal static Bitmap disk { get { return Blanco(); } }
        internal static Bitmap diskKey { get { return Blanco(); } }
        internal static Bitmap doc_table { get { return Blanco(); } }
        internal static Bitmap find { get { return Blanco(); } }
        internal static Bitmap help { get { return Blanco(); } }
        internal static Bitmap import { get { return Blanco(); } }
        internal static Bitmap minus { get { return Blanco(); } }
        internal static Bitmap money_dollar { get { return Blanco(); } }
        internal static Bitmap print_preview { get { return Blanco(); } }
        internal static Bitmap printer { get { return Blanco(); } }
        internal static Bitmap printerDiskKey { get { return Blanco(); } }
        internal static Bitmap sport_shuttlecock { get { return Blanco(); } }
    }
}
