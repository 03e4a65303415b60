/*
 * Converts a CachedImage's file-based Source and ErrorPlaceholder into stream sources that open an
 * Android raw resource looked up by drawable name. On attach it stores the image, subscribes to
 * its property changes and converts both values once. Later changes to either property are
 * converted again by the handler. Assigning the new value raises PropertyChanged again, but that
 * value is a StreamImageSource, so the FileImageSource check ends the loop.
 */
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Android.Widget;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using CachedImage = FFImageLoading.Forms.CachedImage;
using ImageSource = Xamarin.Forms.ImageSource;

namespace QuaveRa.App.Common.Droid.Effects
{
    public class PgCachedImageLocalResourceEffect : PlatformEffect
    {
        private CachedImage _cachedImage;
        
        protected override void OnAttached()
        {
            // For any other element no handler is subscribed and nothing is stored, so OnDetached
            // has nothing to undo.
            if (!(Element is CachedImage cachedImage))
            {
                return;
            }

            _cachedImage = cachedImage;
            _cachedImage.PropertyChanged += CachedImageOnPropertyChanged;

            UpdateSource();
            UpdateErrorHandler();
        }

        protected override void OnDetached()
        {
            if (_cachedImage != null) _cachedImage.PropertyChanged -= CachedImageOnPropertyChanged;
        }

        private void CachedImageOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Source")
            {
                UpdateSource();
            }
            else if (e.PropertyName == "ErrorPlaceholder")
            {
                UpdateErrorHandler();
            }
        }

        private void UpdateSource()
        {
            if (_cachedImage.Source is FileImageSource fileImageSource)
            {
                _cachedImage.Source = GetStreamImageSource(fileImageSource.File);
            }
        }

        private void UpdateErrorHandler()
        {
            if (_cachedImage.ErrorPlaceholder is FileImageSource fileImageSource)
            {
                _cachedImage.ErrorPlaceholder = GetStreamImageSource(fileImageSource.File);
            }
        }
        
        private StreamImageSource GetStreamImageSource(string localImageName) =>
            new StreamImageSource
            {
                Stream = (token) =>
                    Task.FromResult(Control?.Context?.Resources?.OpenRawResource(ResourceManager.GetDrawableByName(localImageName)))
            };
    }
}
