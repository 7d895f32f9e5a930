/*
 * Draws every image of the program at run time rather than loading it from resources. Each
 * property asks Image for a bitmap by name; Image draws it on the first request and then keeps it
 * in the static cache under that name. Single colours go through the two-argument overload, which
 * passes the same colour as both halves. Cells of two events name the left and right colours as
 * first_second.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SW_Tool.Properties
{
    /// <summary>
    /// The images of the program: a solid colour per event kind (16x16, the
    /// ON/OFF button 55x16), made once and cached so that every get returns the same instance
    /// (the graph code compares cell values with transparent_cell by reference).
    /// A cell of two events is split in two halves, the first event's colour on the left.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Keyed by the property's own name. No entry is ever removed, so each name keeps one
        /// bitmap for the life of the process. A caller that disposed a returned image would leave
        /// a disposed bitmap behind for every later get.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> cache = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Builds the image by filling all of it with left and then painting the right half over
        /// it. Every image is 16 pixels high.
        /// </summary>
        private static Bitmap Image(string name, int width, Color left, Color right)
        {
            Bitmap image;
            if (!cache.TryGetValue(name, out image))
            {
                image = new Bitmap(width, 16);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(left);
                    using (SolidBrush brush = new SolidBrush(right))
                    {
                        // The right part starts at width / 2 and covers the remainder, so an odd
                        // width gives the extra pixel to the right half: 55 gives columns 0 to 26
                        // in left and 27 to 54 in right, and 16 gives 8 and 8.
                        g.FillRectangle(brush, width / 2, 0, width - width / 2, 16);
                    }
                }
                cache[name] = image;
            }
            return image;
        }

        private static Bitmap Image(string name, Color color)
        {
            return Image(name, 16, color, color);
        }

        /// <summary>
        /// The single-colour images and the two-event halves share these colours, so each half of a
        /// cell matches the single image of its event.
        /// </summary>
        private static readonly Color On = Color.LimeGreen, Off = Color.Red, PulseColor = Color.Gold, CycleColor = Color.DodgerBlue;

        internal static Bitmap add { get { return Image("add", Color.SeaGreen); } }
        internal static Bitmap cancel { get { return Image("cancel", Color.DarkRed); } }
        internal static Bitmap buttonOnoff_55x16 { get { return Image("buttonOnoff_55x16", 55, On, Off); } }
        internal static Bitmap buttonOff { get { return Image("buttonOff", Off); } }
        internal static Bitmap Pulse { get { return Image("Pulse", PulseColor); } }
        internal static Bitmap Cycle { get { return Image("Cycle", CycleColor); } }
        internal static Bitmap on_16x16 { get { return Image("on_16x16", On); } }
        internal static Bitmap off_16x16 { get { return Image("off_16x16", Off); } }
        internal static Bitmap Linie { get { return Image("Linie", Color.PaleGreen); } }
        /// <summary>
        /// Clear with Color.Transparent leaves every pixel at alpha 0; the default Bitmap format
        /// keeps alpha.
        /// </summary>
        internal static Bitmap transparent_cell { get { return Image("transparent_cell", Color.Transparent); } }
        internal static Bitmap disk { get { return Image("disk", Color.Gray); } }
        internal static Bitmap Favourites { get { return Image("Favourites", Color.Purple); } }
        internal static Bitmap On_On { get { return Image("On_On", 16, On, On); } }
        internal static Bitmap On_Off { get { return Image("On_Off", 16, On, Off); } }
        internal static Bitmap On_Pulse { get { return Image("On_Pulse", 16, On, PulseColor); } }
        internal static Bitmap On_Cycle { get { return Image("On_Cycle", 16, On, CycleColor); } }
        internal static Bitmap Off_On { get { return Image("Off_On", 16, Off, On); } }
        internal static Bitmap Off_Off { get { return Image("Off_Off", 16, Off, Off); } }
        internal static Bitmap Off_Pulse { get { return Image("Off_Pulse", 16, Off, PulseColor); } }
        internal static Bitmap Off_Cycle { get { return Image("Off_Cycle", 16, Off, CycleColor); } }
        internal static Bitmap Pulse_On { get { return Image("Pulse_On", 16, PulseColor, On); } }
        internal static Bitmap Pulse_Off { get { return Image("Pulse_Off", 16, PulseColor, Off); } }
        internal static Bitmap Pulse_Pulse { get { return Image("Pulse_Pulse", 16, PulseColor, PulseColor); } }
        internal static Bitmap Pulse_Cycle { get { return Image("Pulse_Cycle", 16, PulseColor, CycleColor); } }
        internal static Bitmap Cycle_On { get { return Image("Cycle_On", 16, CycleColor, On); } }
        internal static Bitmap Cycle_Off { get { return Image("Cycle_Off", 16, CycleColor, Off); } }
        internal static Bitmap Cycle_Pulse { get { return Image("Cycle_Pulse", 16, CycleColor, PulseColor); } }
        internal static Bitmap Cycle_Cycle { get { return Image("Cycle_Cycle", 16, CycleColor, CycleColor); } }
    }
}
