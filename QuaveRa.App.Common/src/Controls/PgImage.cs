/*
 * An Xamarin.Forms image that can size itself to fill the available width and can show a picture
 * from a remote http or https address. For such an address, it shows a loading image at once. It
 * then downloads and caches the file on a background task through FFImageLoading and sets the
 * cached file path as Source on the main thread. A counter numbers each source change, so results
 * from an older request are dropped. When no file results, an error image takes their place.
 */
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using QuaveRa.App.Common.Helpers;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgImage : Image
    {
        public static readonly BindableProperty UseFullWidthAspectFitProperty =
            BindableProperty.Create(nameof(UseFullWidthAspectFit), typeof(bool), typeof(PgImage), false, BindingMode.OneWay);

        public bool UseFullWidthAspectFit
        {
            get => (bool)GetValue(UseFullWidthAspectFitProperty);
            set
            {
                if (UseFullWidthAspectFit == value)
                    return;
                SetValue(UseFullWidthAspectFitProperty, value);
                OnPropertyChanged(nameof(UseFullWidthAspectFit));
            }
        }

        /// <summary>
        /// Keeps the image out of the accessibility tree.
        /// </summary>
        public PgImage()
        {
            AutomationProperties.SetIsInAccessibleTree(this, false);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // The image is first measured with no limits to get its natural size. That size and
            // the real width constraint then go to ImageHelper, and the height constraint is not
            // used.
            if (UseFullWidthAspectFit)
            {
                var sizeConstraint = base.OnMeasure(double.PositiveInfinity, double.PositiveInfinity);
                return ImageHelper.CalculateSizeForFullWidthAspectFit(widthConstraint, sizeConstraint);
            }

            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        private string cDNLoadingImage;
        public string CDNLoadingImage
        {
            get => cDNLoadingImage;
            set
            {
                if (string.Equals(cDNLoadingImage, value, StringComparison.Ordinal))
                    return;
                cDNLoadingImage = value;
                OnPropertyChanged(nameof(CDNLoadingImage));
            }
        }

        private string cDNFallbackImage;
        public string CDNFallbackImage
        {
            get => cDNFallbackImage;
            set
            {
                if (string.Equals(cDNFallbackImage, value, StringComparison.Ordinal))
                    return;
                cDNFallbackImage = value;
                OnPropertyChanged(nameof(CDNFallbackImage));
            }
        }

        private string cDNErrorImage;
        public string CDNErrorImage
        {
            get => cDNErrorImage;
            set
            {
                if (string.Equals(cDNErrorImage, value, StringComparison.Ordinal))
                    return;
                cDNErrorImage = value;
                OnPropertyChanged(nameof(CDNErrorImage));
            }
        }

        private int cDNCacheDuration = 7;
        public int CDNCacheDuration
        {
            get => cDNCacheDuration;
            set
            {
                if (cDNCacheDuration == value)
                    return;
                cDNCacheDuration = value;
                OnPropertyChanged(nameof(CDNCacheDuration));
            }
        }

        /// <summary>
        /// Increments on each change of CDNSource. A load compares the value it captured with the
        /// current one to tell whether it is still wanted.
        /// </summary>
        private int cdnLoadVersion;

        public static readonly BindableProperty CDNSourceProperty =
            BindableProperty.Create(nameof(CDNSource), typeof(string), typeof(PgImage), "*", BindingMode.OneWay, null, CDNSourcePropertyChanged);

        public string CDNSource
        {
            get => (string)GetValue(CDNSourceProperty);
            set
            {
                if (string.Equals(CDNSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(CDNSourceProperty, value);
                OnCDNSourceChanged();
                OnPropertyChanged(nameof(CDNSource));
            }
        }

        /// <summary>
        /// Example: A is set and the counter becomes 1, then B is set and it becomes 2. When A's
        /// download ends it sees 1 against 2 and leaves Source alone.
        /// </summary>
        private void OnCDNSourceChanged()
        {
            Interlocked.Increment(ref cdnLoadVersion);
            // Only absolute http or https addresses are downloaded. A blank value shows the
            // fallback image, and any other text, including the default "*", is given to Source as
            // it stands.
            if (Uri.TryCreate(CDNSource, UriKind.Absolute, out var absoluteUrlValue)
                && (absoluteUrlValue.Scheme == Uri.UriSchemeHttp
                    || absoluteUrlValue.Scheme == Uri.UriSchemeHttps))
            {
                // If neither image is set, Source keeps whatever it showed before until the
                // download ends.
                var cdnLoadingImage = CDNLoadingImage ?? CDNFallbackImage;
                if (!string.IsNullOrEmpty(cdnLoadingImage))
                {
                    Source = cdnLoadingImage;
                }

                // The returned task is not awaited, so failures must be handled inside it.
                TryLoadCDNImage(absoluteUrlValue);
            }
            else if (string.IsNullOrWhiteSpace(CDNSource))
            {
                this.Source = CDNFallbackImage;
            }
            else
            {
                Source = CDNSource;
            }
        }

        private Task TryLoadCDNImage(Uri uri)
        {
            var loadVersion = Volatile.Read(ref cdnLoadVersion);
            // Runs off the UI thread, and every change to Source goes through
            // Device.InvokeOnMainThreadAsync.
            return Task.Run(async () =>
            {
                var isSuccess = false;
                try
                {
                    var cacheStream = await LoadImageAsync(uri);
                    if (loadVersion != Volatile.Read(ref cdnLoadVersion))
                    {
                        return;
                    }

                    // A null stream gives a null path, which SetImageSourceOnUIThread rejects. The
                    // thrown exception then routes this case into the error-image branch below.
                    isSuccess = await SetImageSourceOnUIThread(cacheStream?.FilePath);
                    if (!isSuccess)
                    {
                        throw new FileNotFoundException();
                    }
                }
                catch (Exception)
                {
                    // The error image falls back to the fallback image. If both are null, Source
                    // is left unchanged.
                    var errorImage = this.CDNErrorImage ?? this.CDNFallbackImage;
                    if (errorImage != null)
                    {
                        await Device.InvokeOnMainThreadAsync(() =>
                        {
                            // Checked again on the main thread, because a newer source may have
                            // been set while this call waited.
                            if (loadVersion == Volatile.Read(ref cdnLoadVersion))
                            {
                                Source = errorImage;
                            }
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Returns false without touching Source unless the path names an existing file. The error
        /// image is set elsewhere.
        /// </summary>
        private async Task<bool> SetImageSourceOnUIThread(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }

            // An exception from setting Source is swallowed and reported as false. The caller then
            // shows the error image.
            return await Device.InvokeOnMainThreadAsync(() =>
            {
                try
                {
                    Source = path;
                    return true;
                }
                catch (Exception)
                {
                }

                return false;
            });
        }

        private static async Task<CacheStream> LoadImageAsync(Uri uri)
        {
            var path = uri.ToString();
            var loadingTask = ImageService.Instance.LoadUrl(path);

            // Any failure to download gives null rather than an exception. The caller treats null
            // the same as a missing file.
            try
            {
                await loadingTask.DownloadOnlyAsync();
            }
            catch
            {
                return null;
            }

            // The cache call returns a stream whose FilePath is the local file shown. No
            // cancellation is passed, so a stale download still runs to the end.
            return await ImageService.Instance.Config.DownloadCache.DownloadAndCacheIfNeededAsync(path, loadingTask, ImageService.Instance.Config, CancellationToken.None);
        }

        private static void CDNSourcePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Runs whenever the bindable value changes, including changes made through a binding
            // that skip the CLR setter.
            var control = (PgImage)bindable;
            control.OnCDNSourceChanged();
        }
    }
}
