using System.Drawing;

namespace LormeDor.Plugin.Back.Excel.Properties
{
    /// <summary>
    /// Images of the menu tab's buttons; the art is missing, so both are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Up => new Bitmap(16, 16);

        internal static Bitmap Down => new Bitmap(16, 16);
    }
}
