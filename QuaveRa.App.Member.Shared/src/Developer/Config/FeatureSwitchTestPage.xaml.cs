/*
 * Partial page class deriving from PgContentPage whose constructor loads the controls declared in
 * its XAML.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Config
{
    public partial class FeatureSwitchTestPage : PgContentPage
    {
        public FeatureSwitchTestPage()
        {
            // Builds the XAML-declared controls; without this call the page shows none of them.
            InitializeComponent();
        }
    }
}
