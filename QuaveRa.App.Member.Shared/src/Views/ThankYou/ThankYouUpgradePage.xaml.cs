/*
 * Code-behind for a XAML page that adds no logic beyond loading its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.ThankYou
{
    public partial class ThankYouUpgradePage : PgContentPage
    {
        public ThankYouUpgradePage()
        {
            // Builds the controls declared in the paired XAML, so it must come first.
            InitializeComponent();
        }
    }
}
