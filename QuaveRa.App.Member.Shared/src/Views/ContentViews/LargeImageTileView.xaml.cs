/*
 * Code-behind for a large dashboard tile. The image source, subtitle, title, description, action
 * text, corner radius and tap command are all bindable properties that the XAML loaded by
 * InitializeComponent binds to. Each property is a thin wrapper over GetValue and SetValue. Values
 * set from markup, from a binding or from code therefore all go through the same property store
 * and raise the same change notifications.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Dashboard tile with a full-width image above its texts; a tap anywhere runs
    /// TileTappedCommand.
    /// </summary>
    public partial class LargeImageTileView : ContentView
    {
        /// <summary>
        /// Kept as a plain string rather than an ImageSource; turning it into an image is left to
        /// the markup.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(LargeImageTileView));
        public static readonly BindableProperty SubTitleProperty = BindableProperty.Create(nameof(SubTitle), typeof(string), typeof(LargeImageTileView));
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(LargeImageTileView));
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(LargeImageTileView));
        public static readonly BindableProperty ActionTextProperty = BindableProperty.Create(nameof(ActionText), typeof(string), typeof(LargeImageTileView));
        /// <summary>
        /// The float default 0f meets the type match that BindableProperty.Create requires, and
        /// gives square corners unless a page sets a radius.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(LargeImageTileView), 0f);
        public static readonly BindableProperty TileTappedCommandProperty = BindableProperty.Create(nameof(TileTappedCommand), typeof(ICommand), typeof(LargeImageTileView));

        public LargeImageTileView()
        {
            InitializeComponent();
        }

        public string ImageSource { get => (string)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public string SubTitle { get => (string)GetValue(SubTitleProperty); set => SetValue(SubTitleProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
        public float CornerRadius { get => (float)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public ICommand TileTappedCommand { get => (ICommand)GetValue(TileTappedCommandProperty); set => SetValue(TileTappedCommandProperty, value); }
    }
}
