/*
 * Code-behind for a banner control. Four bindable properties hold the command, the icon resource
 * id, the description and the link text, and the XAML loaded by InitializeComponent binds its
 * elements to them. Values live in the BindableObject property store, so each one can be set from
 * markup or by a data binding.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Banner with an icon, a description and a link text; a tap anywhere runs Command.
    /// </summary>
    public partial class CommandBannerView : ContentView
    {
        /// <summary>
        /// Created with no default and no change callback, so Command is null until a page sets or
        /// binds it. Any reaction to a new command comes from the XAML bindings, not from this
        /// class.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CommandBannerView));
        public static readonly BindableProperty SvgResourceIdProperty = BindableProperty.Create(nameof(SvgResourceId), typeof(string), typeof(CommandBannerView));
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(CommandBannerView));
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(CommandBannerView));

        public CommandBannerView()
        {
            InitializeComponent();
        }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public string SvgResourceId { get => (string)GetValue(SvgResourceIdProperty); set => SetValue(SvgResourceIdProperty, value); }
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public string ButtonText { get => (string)GetValue(ButtonTextProperty); set => SetValue(ButtonTextProperty, value); }
    }
}
