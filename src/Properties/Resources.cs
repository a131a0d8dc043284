/*
 * Each property decodes its embedded PNG again on every read and returns a new Bitmap.
 */
using System.Drawing;

namespace rensanor.Properties
{
    /// <summary>
    /// The button images of _InvoiceList, embedded from Properties\Images (blank placeholders).
    /// </summary>
    internal class Resources
    {
        internal static Bitmap isftosf { get { return GetImage("isftosf"); } }
        internal static Bitmap trash32 { get { return GetImage("trash32"); } }
        internal static Bitmap Edit32 { get { return GetImage("Edit32"); } }
        internal static Bitmap centas32 { get { return GetImage("centas32"); } }
        internal static Bitmap isaf32 { get { return GetImage("isaf32"); } }
        internal static Bitmap Copy32 { get { return GetImage("Copy32"); } }
        internal static Bitmap printer32 { get { return GetImage("printer32"); } }
        internal static Bitmap pdf32 { get { return GetImage("pdf32"); } }

        private static Bitmap GetImage(string name)
        {
            // The resource name is case-sensitive; an unknown name gives a null stream, and the
            // Bitmap constructor then throws.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("rensanor.Properties.Images." + name + ".png"));
        }
    }
}
