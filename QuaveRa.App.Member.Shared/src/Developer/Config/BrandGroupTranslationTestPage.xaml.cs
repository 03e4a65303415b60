/*
 * Code-behind for a XAML page whose only logic is building its layout when constructed.
 */
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Config
{
    public partial class BrandGroupTranslationTestPage : PgContentPage
    {
        public BrandGroupTranslationTestPage()
        {
            // Loads the page's XAML markup; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
