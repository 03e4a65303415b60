/*
 * Code-behind for a compiled XAML page that only loads its markup-defined content.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BlockedMember
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockedMemberPage : PgContentPage
    {
        public BlockedMemberPage()
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
