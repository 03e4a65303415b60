/*
 * Code-behind for a PgContentPage subclass whose constructor only loads the XAML-defined layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.PremiumBenefits
{
    public partial class PremiumBenefitsPage : PgContentPage
    {
        public PremiumBenefitsPage()
        {
            // Without this generated call the page shows none of its markup.
            InitializeComponent();
        }
    }
}
