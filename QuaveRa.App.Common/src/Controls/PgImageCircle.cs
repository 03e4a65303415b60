/*
 * An image that clips itself to a circle centered in whatever area it is given.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgImageCircle : PgImage
    {
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The radius is half the shorter side. For 200 by 100 it is 50, centered at (100, 50),
            // so the circle touches the top and bottom edges. The clip is rebuilt on every size
            // change.
            var radius = Math.Min(height, width) / 2;
            Clip = new EllipseGeometry(new Point(width / 2 , height / 2), 
                                       radius, 
                                       radius);
        }
    }
}
