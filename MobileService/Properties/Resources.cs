using System.Drawing;

namespace MobileService.Properties
{
    // The program's image resources (the resx was not in the code): blank placeholders of the named images.
    internal static class Resources
    {
        internal static Bitmap close_window_48 => new Bitmap(48, 48);
        internal static Bitmap Automatic_48px => new Bitmap(48, 48);
    }
}
