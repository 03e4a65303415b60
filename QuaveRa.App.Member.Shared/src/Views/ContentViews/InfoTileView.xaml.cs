/*
 * Code-behind for an information strip with a message and an optional icon; the computed HasSvg
 * reports whether an icon name is present.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Information strip: a message with an optional icon; the caller sets the background colour.
    /// </summary>
    public partial class InfoTileView : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InfoTileView));
        /// <summary>
        /// HasSvg is computed, not stored, so this callback raises PropertyChanged for it each time
        /// SvgName changes. Without the callback, a binding to HasSvg would keep its first value.
        /// </summary>
        public static readonly BindableProperty SvgNameProperty = BindableProperty.Create(nameof(SvgName), typeof(string), typeof(InfoTileView),
            propertyChanged: (bindable, oldValue, newValue) => ((InfoTileView)bindable).OnPropertyChanged(nameof(HasSvg)));

        public InfoTileView()
        {
            InitializeComponent();
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string SvgName { get => (string)GetValue(SvgNameProperty); set => SetValue(SvgNameProperty, value); }

        /// <summary>
        /// True for any non-empty name; both null and an empty string give false.
        /// </summary>
        public bool HasSvg => !string.IsNullOrEmpty(SvgName);
    }
}
