// Stand-in for MediaManager's video view: a plain Xamarin.Forms view holding the settings the page gives it; there is no
// video surface to draw on.
using System;
using Xamarin.Forms;

namespace MediaManager.Forms
{
    public class VideoView : View, IDisposable
    {
        public static readonly BindableProperty SpeedProperty =
            BindableProperty.Create(nameof(Speed), typeof(float), typeof(VideoView), 1f);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoView), false);

        public static readonly BindableProperty ShowControlsProperty =
            BindableProperty.Create(nameof(ShowControls), typeof(bool), typeof(VideoView), false);

        public static readonly BindableProperty VideoPlaceholderProperty =
            BindableProperty.Create(nameof(VideoPlaceholder), typeof(ImageSource), typeof(VideoView));

        public float Speed
        {
            get => (float)GetValue(SpeedProperty);
            set => SetValue(SpeedProperty, value);
        }

        public bool AutoPlay
        {
            get => (bool)GetValue(AutoPlayProperty);
            set => SetValue(AutoPlayProperty, value);
        }

        public bool ShowControls
        {
            get => (bool)GetValue(ShowControlsProperty);
            set => SetValue(ShowControlsProperty, value);
        }

        /// <summary>The image shown while there is no video; an image name given as text becomes an image source.</summary>
        public ImageSource VideoPlaceholder
        {
            get => (ImageSource)GetValue(VideoPlaceholderProperty);
            set => SetValue(VideoPlaceholderProperty, value);
        }

        /// <summary>The view holds no native player surface, so there is nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
