/*
 * Code-behind for a XAML page derived from PgContentPage; its constructor does nothing except
 * build the markup-defined content.
 */
using QuaveRa.App.Common.Utilities;
using QuaveRa.App.Member.Shared.Constants;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.HomeTiles
{
    public partial class HomeTilesTestPage : PgContentPage
    {
        public HomeTilesTestPage()
        {
            // Builds the controls declared in the paired XAML file; named elements stay null until
            // this call runs.
            InitializeComponent();
        }
    }
}
