/*
 * Supplies the three corner points of a triangle that fills the drawing surface, with the apex at
 * the top centre and the base along the bottom edge.
 */
using System.Collections.Generic;
using SkiaSharp;

namespace QuaveRa.App.Common.Controls
{
    public class PgEquilateralTriangle : PgPolygon
    {
        protected override IList<SKPoint> GetPoints(SKImageInfo imageInfo)
        {
            var point1 = new SKPoint(imageInfo.Width / 2f, 0);
            var point2 = new SKPoint(imageInfo.Width, imageInfo.Height);
            var point3 = new SKPoint(0, imageInfo.Height);
            return new List<SKPoint> {point1, point2, point3};
        }
    }
}
