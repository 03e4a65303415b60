/*
 * Checks whether a drawable resource exists for an image name by reflecting over the fields of the
 * generated Resource.Drawable class.
 */
using QuaveRa.App.Member.Shared.Helpers.Images;

namespace QuaveRa.App.Member.Droid.Helpers.Images
{
    public class ImageChecker : IImageChecker
    {
        public bool DoesImageExist(string image)
        {
            try
            {
                // The extension is dropped first, so "logo.png" is looked up as "logo". For an
                // unknown name GetField returns null, GetValue then throws, and the catch returns
                // false.
                int imageId = (int) typeof(Resource.Drawable).GetField(image.Split(".")[0])
                    .GetValue(null);

                Android.Util.Log.Warn("ImageChecker", $"Searching for image with name {image} and with ID {imageId}");

                return imageId != 0;
            }
            catch (global::System.Exception)
            {
                Android.Util.Log.Warn("ImageChecker", $"Could not find image with name {image}. Id is {0}");

                return false;
            }
        }
    }
}
