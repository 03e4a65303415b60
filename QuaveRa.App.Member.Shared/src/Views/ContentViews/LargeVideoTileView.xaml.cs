/*
 * Code-behind for a video tile that shows a still image, a watched marker and texts, with a tap
 * command and a tracking id. Most properties only store values for the XAML. The exception is the
 * image pair: ImageSource and ImageFallback share one change callback that re-announces the
 * computed DisplayedImage. The markup can then bind to that single property and see the fallback
 * swap in or out.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Dashboard tile for an intro video: a still image with a play mark, a watched tick and the
    /// texts. The still falls back to ImageFallback while ImageSource is empty.
    /// </summary>
    public partial class LargeVideoTileView : ContentView
    {
        /// <summary>
        /// Both image properties use ImageChanged because DisplayedImage depends on each of them; a
        /// property left without the callback would leave DisplayedImage stale.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(LargeVideoTileView), propertyChanged: ImageChanged);
        public static readonly BindableProperty ImageFallbackProperty = BindableProperty.Create(nameof(ImageFallback), typeof(string), typeof(LargeVideoTileView), propertyChanged: ImageChanged);
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(LargeVideoTileView));
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(LargeVideoTileView));
        public static readonly BindableProperty ActionTextProperty = BindableProperty.Create(nameof(ActionText), typeof(string), typeof(LargeVideoTileView));
        /// <summary>
        /// Defaults to false, so the watched tick stays off until a page sets it.
        /// </summary>
        public static readonly BindableProperty WatchedProperty = BindableProperty.Create(nameof(Watched), typeof(bool), typeof(LargeVideoTileView), false);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(LargeVideoTileView), 0f);
        public static readonly BindableProperty TileTappedCommandProperty = BindableProperty.Create(nameof(TileTappedCommand), typeof(ICommand), typeof(LargeVideoTileView));
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(LargeVideoTileView));

        public LargeVideoTileView()
        {
            InitializeComponent();
        }

        public string ImageSource { get => (string)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public string ImageFallback { get => (string)GetValue(ImageFallbackProperty); set => SetValue(ImageFallbackProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
        public bool Watched { get => (bool)GetValue(WatchedProperty); set => SetValue(WatchedProperty, value); }
        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public ICommand TileTappedCommand { get => (ICommand)GetValue(TileTappedCommandProperty); set => SetValue(TileTappedCommandProperty, value); }
        public string TrackingId { get => (string)GetValue(TrackingIdProperty); set => SetValue(TrackingIdProperty, value); }

        /// <summary>
        /// Uses ImageSource unless it is null or empty. For example, with ImageSource "" and
        /// ImageFallback "still.png" the result is "still.png", and once ImageSource becomes
        /// "a.jpg" the result is "a.jpg". When ImageSource is empty, the result is whatever
        /// ImageFallback holds, which may be null.
        /// </summary>
        public string DisplayedImage => string.IsNullOrEmpty(ImageSource) ? ImageFallback : ImageSource;

        /// <summary>
        /// Only raises PropertyChanged for DisplayedImage; the getter recomputes the value, so the
        /// old and new values are not needed here.
        /// </summary>
        private static void ImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((LargeVideoTileView)bindable).OnPropertyChanged(nameof(DisplayedImage));
        }
    }
}
