/*
 * Xamarin.Forms page whose layout comes entirely from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.LayoutGridConfigPage
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class LayoutGridConfigPage : ContentPage
    {
        public LayoutGridConfigPage()
        {
            // Builds the XAML-declared controls, so code that uses them must come after this call.
            InitializeComponent();
        }
    }
}
