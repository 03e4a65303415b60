/*
 * Code-behind constructor of the home tiles test page, which builds the page's elements from its
 * XAML through InitializeComponent.
 */
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.HomeTiles
{
    [XamlFilePath("Developer/HomeTiles/HomeTilesTestPage.xaml")]
    public partial class HomeTilesTestPage : PgContentPage
    {
        public HomeTilesTestPage()
        {
            InitializeComponent();
        }
    }
}
