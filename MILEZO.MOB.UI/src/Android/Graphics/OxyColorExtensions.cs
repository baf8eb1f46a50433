/*
 * Converts an Android color to an opaque OxyPlot color, dropping the alpha channel.
 */
using OxyPlot;

namespace Android.Graphics
{
    public static class OxyColorExtensions
    {
        public static OxyColor ToOxyColor(this Color value)
        {
            return OxyColor.FromRgb(value.R, value.G, value.B);
        }
    }
}
