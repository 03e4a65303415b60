/*
 * Computes a size request that fills the given width while keeping the desired size's
 * height-to-width ratio. The result collapses to zero when either desired dimension is zero or
 * NaN.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Helpers
{
    public class ImageHelper
    {
        /// <summary>
        /// Make the image match the parent width, keeping the image's proportions
        /// </summary>
        public static SizeRequest CalculateSizeForFullWidthAspectFit(double widthConstraint, SizeRequest desiredSize)
        {
            // Check for 0 or NaN sizes
            var desiredWidth = double.IsNaN(desiredSize.Request.Width) ? 0 : desiredSize.Request.Width;
            var desiredHeight = double.IsNaN(desiredSize.Request.Height) ? 0 : desiredSize.Request.Height;
            widthConstraint = double.IsNaN(widthConstraint) ? 0 : widthConstraint;

            if (Math.Abs(desiredWidth) < double.Epsilon || Math.Abs(desiredHeight) < double.Epsilon)
            {
                return new SizeRequest(new Size(0, 0));
            }

            // For example, a desired size of 200x100 with widthConstraint 400 gives a ratio of 0.5
            // and a height of 200, so the result is 400x200. A NaN constraint has already been
            // turned into 0, which gives 0x0.
            var ratio = desiredSize.Request.Height / desiredSize.Request.Width;
            var height = widthConstraint * ratio;
            return new SizeRequest(new Size(double.IsNaN(widthConstraint) ? 0 : widthConstraint,
                double.IsNaN(height) ? 0 : height));
        }
    }
}
