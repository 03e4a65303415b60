/*
 * Code-behind for the brand promo page; its constructor only loads the XAML layout, which is
 * compiled ahead of time.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BrandPromo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrandPromoPage : PgContentPage
    {
        public BrandPromoPage()
        {
            InitializeComponent();
        }
    }
}
