/*
 * Code-behind for a page compiled from XAML, adding only a constructor that loads its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.GymAccess
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymAccessQrCodePinTestPage : PgContentPage
    {
        public GymAccessQrCodePinTestPage()
        {
            // Builds the controls declared in the paired XAML file; without this call the page
            // shows none of them.
            this.InitializeComponent();
        }
    }
}
