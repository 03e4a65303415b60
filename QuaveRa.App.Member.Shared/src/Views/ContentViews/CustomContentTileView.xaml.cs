/*
 * Code-behind for a tappable tile whose upper part is any View the caller supplies. The action
 * text, its colour and the tap command are further bindable properties. The class only stores
 * these values; the XAML loaded in the constructor lays them out and wires up the tap.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Tappable tile that shows the caller's own view above an action text. The custom view keeps
    /// the binding context of the page it is declared in.
    /// </summary>
    public partial class CustomContentTileView : ContentView
    {
        /// <summary>
        /// Typed as View with a null default, so the tile shows no custom part until a view is
        /// assigned.
        /// </summary>
        public static readonly BindableProperty CustomContentViewProperty = BindableProperty.Create(nameof(CustomContentView), typeof(View), typeof(CustomContentTileView));
        public static readonly BindableProperty ActionTextProperty = BindableProperty.Create(nameof(ActionText), typeof(string), typeof(CustomContentTileView));
        /// <summary>
        /// Color.Default leaves the colour to the style or the platform unless the caller sets one.
        /// </summary>
        public static readonly BindableProperty ActionTextColorProperty = BindableProperty.Create(nameof(ActionTextColor), typeof(Color), typeof(CustomContentTileView), Color.Default);
        public static readonly BindableProperty TileTappedCommandProperty = BindableProperty.Create(nameof(TileTappedCommand), typeof(ICommand), typeof(CustomContentTileView));

        public CustomContentTileView()
        {
            InitializeComponent();
        }

        public View CustomContentView { get => (View)GetValue(CustomContentViewProperty); set => SetValue(CustomContentViewProperty, value); }
        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
        public Color ActionTextColor { get => (Color)GetValue(ActionTextColorProperty); set => SetValue(ActionTextColorProperty, value); }
        public ICommand TileTappedCommand { get => (ICommand)GetValue(TileTappedCommandProperty); set => SetValue(TileTappedCommandProperty, value); }
    }
}
