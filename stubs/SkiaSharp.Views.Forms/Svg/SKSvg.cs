// Stand-in for SkiaSharp.Extended.Svg.SKSvg: loads an SVG into an SKPicture through the served Svg.Skia package.
using System.IO;

namespace SkiaSharp.Extended.Svg
{
    public class SKSvg
    {
        /// <summary>
        /// The area the picture covers, in the picture's own units (the SVG's width/height, or its
        /// viewBox size when none is given); scale the canvas by it to fit the picture.
        /// </summary>
        public SKRect ViewBox { get; private set; }

        public SKPicture Picture { get; private set; }

        public SKPicture Load(Stream stream)
        {
            var svg = new global::Svg.Skia.SKSvg();
            Picture = svg.Load(stream);
            ViewBox = Picture?.CullRect ?? SKRect.Empty;
            return Picture;
        }
    }
}
