/*
 * Code-behind for a compiled-XAML page deriving from PgContentPage; its constructor just builds
 * the XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace QuaveRa.App.Member.Shared.Views.ThankYou
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThankYouPlusUpgradePage : Views.ContentViews.PgContentPage
    {
        public ThankYouPlusUpgradePage()
        {
            // Loads the compiled XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
