/*
 * A XAML markup extension that derives a color from OriginalColor: a darker shade, a lighter tint,
 * or the same RGB with a new alpha. ProvideValue checks DarkerShadePercentage, then
 * LighterShadePercentage, then ShadeOpacity, and only the first one that is set decides the kind
 * of result. ShadeOpacity also overrides the alpha of shades and tints. With nothing set,
 * OriginalColor comes back unchanged.
 */
using System;
using System.Drawing;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Common.MarkupExtensions
{
    [Xamarin.Forms.ContentProperty("BackgroundColor")]
    public class ColorShadeExtension : IMarkupExtension<Color>
    {
        public Color OriginalColor { get; set; }
        public double? DarkerShadePercentage { get; set; }
        public double? LighterShadePercentage { get; set; }
        public double? ShadeOpacity { get; set; }

        public Color ProvideValue(IServiceProvider serviceProvider)
        {
            if (DarkerShadePercentage is double darkerShadePercentage)
                return GetColorShade(darkerShadePercentage);

            if (LighterShadePercentage is double lighterShadePercentage)
                return GetColorTint(lighterShadePercentage);

            if (ShadeOpacity.HasValue)
                return GetColorOpacity();

            return OriginalColor;
        }

        private Color GetColorShade(double shadePercentage)
        {
            // Scales each channel toward black. With 20, diff is 0.8, so R 200 becomes 160. A
            // percentage outside 0 to 100 pushes channels outside 0..255, and Color.FromArgb then
            // throws ArgumentException.
            double diff = 1 - shadePercentage / 100;
            double r = Math.Round(OriginalColor.R * diff);
            double g = Math.Round(OriginalColor.G * diff);
            double b = Math.Round(OriginalColor.B * diff);
            byte a = GetShadeAlpha(ShadeOpacity, OriginalColor.A);
            return Color.FromArgb(a, (int)r, (int)g, (int)b);
        }

        private Color GetColorTint(double lighterShadePercentage)
        {
            // Percent becomes a fraction, so 50 gives 0.5. Each channel then moves that share of
            // the way toward 255.
            double tintMultiplier = lighterShadePercentage / 100;
            int r = CalculateTintValue(OriginalColor.R, tintMultiplier);
            int g = CalculateTintValue(OriginalColor.G, tintMultiplier);
            int b = CalculateTintValue(OriginalColor.B, tintMultiplier);
            byte a = GetShadeAlpha(ShadeOpacity, OriginalColor.A);
            return Color.FromArgb(a, r, g, b);
        }

        private Color GetColorOpacity()
        {
            byte a = GetShadeAlpha(ShadeOpacity, 255);
            return Color.FromArgb(a, (int)OriginalColor.R, (int)OriginalColor.G, (int)OriginalColor.B);
        }

        /// <summary>
        /// Opacity is a fraction of full alpha, and the cast truncates: 0.5 gives 127.5, stored as
        /// 127. Without opacity, the given default alpha is kept.
        /// </summary>
        private byte GetShadeAlpha(double? opacity, byte defaultAlpha)
        {
            return opacity.HasValue ? (byte)(opacity.Value * 255) : defaultAlpha;
        }

        private int CalculateTintValue(int original, double multiplier)
        {
            // For R 100 at 0.5, this gives 155 * 0.5 + 100 = 177.5. Math.Round rounds halves to
            // even, so the result is 178.
            double value = Math.Round((255 - original) * multiplier + original);
            return (int)value;
        }

        /// <summary>
        /// The non-generic interface member forwards to the typed ProvideValue, so both return the
        /// same color.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
