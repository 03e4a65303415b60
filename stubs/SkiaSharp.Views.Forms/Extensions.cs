// Stand-in for SkiaSharp.Views.Forms.Extensions: Xamarin.Forms colour to SkiaSharp colour.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public static class Extensions
    {
        /// <summary>Components 0..1 become bytes 0..255, rounded.</summary>
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor(ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A));
        }

        private static byte ToByte(double component)
        {
            if (component <= 0) return 0;
            if (component >= 1) return 255;
            // Rounds to the nearest value, so 0.5 gives 128, whereas SkiaSharp's own ToSKColor
            // truncates and gives 127.
            return (byte)System.Math.Round(component * 255);
        }
    }
}
