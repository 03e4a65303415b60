/*
 * Gives the tile's texts, button style, command and tracking id as bindable properties for its
 * XAML layout to bind to; each CLR property only reads or writes its BindableProperty.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// A title, a description and one button; the button runs Command.
    /// </summary>
    public partial class ButtonTileView : ContentView
    {
        /// <summary>
        /// Registered with no default value or change callback, so an unset property reads as null
        /// and changes reach the layout only through its bindings.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ButtonTileView));
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(ButtonTileView));
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(ButtonTileView));
        public static readonly BindableProperty ButtonStyleProperty = BindableProperty.Create(nameof(ButtonStyle), typeof(Style), typeof(ButtonTileView));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ButtonTileView));
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(ButtonTileView));

        public ButtonTileView()
        {
            // Loads the XAML layout, which must exist before any bound value can be shown.
            InitializeComponent();
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public string ButtonText { get => (string)GetValue(ButtonTextProperty); set => SetValue(ButtonTextProperty, value); }
        public Style ButtonStyle { get => (Style)GetValue(ButtonStyleProperty); set => SetValue(ButtonStyleProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public string TrackingId { get => (string)GetValue(TrackingIdProperty); set => SetValue(TrackingIdProperty, value); }
    }
}
