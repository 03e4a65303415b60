/*
 * Code-behind for a dashboard tile with an image, title, description and action text, plus a
 * corner radius, a tap command with its parameter and a tracking id. Each value is a
 * BindableProperty, so pages can bind it from their view models. The class has no logic of its
 * own; the XAML loaded by InitializeComponent reads the properties back.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Dashboard tile with an image beside a title, a description and an action text; a tap
    /// anywhere on the tile runs TileTappedCommand with CommandParameter.
    /// </summary>
    public partial class DescriptionTileView : ContentView
    {
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(DescriptionTileView));
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(DescriptionTileView));
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(DescriptionTileView));
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(DescriptionTileView));
        /// <summary>
        /// The default must be the float literal 0f because a BindableProperty's default has to
        /// match its declared type; a plain 0 would be boxed as an int. A radius of 0 gives square
        /// corners until a page sets another value.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(DescriptionTileView), 0f);
        public static readonly BindableProperty TileTappedCommandProperty = BindableProperty.Create(nameof(TileTappedCommand), typeof(ICommand), typeof(DescriptionTileView));
        /// <summary>
        /// Typed as object, so any value, such as an item or an id, can be passed to
        /// TileTappedCommand when the tile is tapped.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(DescriptionTileView));
        /// <summary>
        /// Stored like the other values; this class never reads it itself.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(DescriptionTileView));

        public DescriptionTileView()
        {
            InitializeComponent();
        }

        public string ImageSource { get => (string)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public string ButtonText { get => (string)GetValue(ButtonTextProperty); set => SetValue(ButtonTextProperty, value); }
        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public ICommand TileTappedCommand { get => (ICommand)GetValue(TileTappedCommandProperty); set => SetValue(TileTappedCommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public string TrackingId { get => (string)GetValue(TrackingIdProperty); set => SetValue(TrackingIdProperty, value); }
    }
}
