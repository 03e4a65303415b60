using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Tinters
{
    /// <summary>
    /// Recolours an SVG: every fill that is not "none" becomes the tint colour, and the root gets
    /// it too, so shapes without a fill of their own are tinted as well.
    /// </summary>
    public class SvgTinter
    {
        private static readonly Regex StyleFill = new Regex(@"(^|;)\s*fill\s*:(?!\s*none)[^;]*", RegexOptions.IgnoreCase);

        private readonly string _fill;
        private readonly string _opacity;

        public SvgTinter(Color color)
        {
            _fill = $"#{(int)(color.R * 255):X2}{(int)(color.G * 255):X2}{(int)(color.B * 255):X2}";
            _opacity = color.A < 1 ? color.A.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// Reads the whole stream and returns a new one positioned at its start.
        /// </summary>
        public Stream TintSvg(Stream svgStream)
        {
            var document = XDocument.Load(svgStream);
            var root = document.Root;

            foreach (var element in root.DescendantsAndSelf())
            {
                var fill = element.Attribute("fill");
                if (element == root || (fill != null && fill.Value.Trim() != "none"))
                {
                    element.SetAttributeValue("fill", _fill);
                    if (_opacity != null)
                        element.SetAttributeValue("fill-opacity", _opacity);
                }

                var style = element.Attribute("style");
                if (style != null)
                    style.Value = StyleFill.Replace(style.Value, m => $"{m.Groups[1].Value}fill:{_fill}");
            }

            var result = new MemoryStream();
            document.Save(result);
            result.Position = 0;
            return result;
        }
    }
}
