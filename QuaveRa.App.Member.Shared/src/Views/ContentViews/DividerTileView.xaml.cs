/*
 * Code-behind for one tile row that shows a title with an icon at its end. The title and the SVG
 * resource id are bindable properties with no defaults or callbacks, read by the XAML loaded in
 * the constructor, so both are null until set.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// One row of a tile: a title with an icon at its end.
    /// </summary>
    public partial class DividerTileView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(DividerTileView));
        public static readonly BindableProperty SvgResourceIdProperty = BindableProperty.Create(nameof(SvgResourceId), typeof(string), typeof(DividerTileView));

        public DividerTileView()
        {
            InitializeComponent();
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string SvgResourceId { get => (string)GetValue(SvgResourceIdProperty); set => SetValue(SvgResourceIdProperty, value); }
    }
}
