/*
 * Supplies PgPolygon with three corners: top-left, top-right and bottom-left of the canvas size.
 * Together they form a right triangle with its right angle at the top-left.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.Collections.Generic;

    using SkiaSharp;

    public class PgRightAngleTriangle : PgPolygon
    {
        protected override IList<SKPoint> GetPoints(SKImageInfo imageInfo)
        {
            var pt1 = new SKPoint(0, 0);
            var pt2 = new SKPoint(imageInfo.Width, 0);
            var pt3 = new SKPoint(0, imageInfo.Height);

            var points = new List<SKPoint>();
            points.Add(pt1);
            points.Add(pt2);
            points.Add(pt3);

            return points;
        }
    }
}
