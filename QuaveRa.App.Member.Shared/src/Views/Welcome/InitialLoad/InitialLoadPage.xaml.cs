/*
 * A content page compiled from XAML whose constructor only builds the controls declared in its
 * markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.InitialLoad
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitialLoadPage : PgContentPage
    {
        public InitialLoadPage()
        {
            // Builds the XAML-declared controls; without this call the page would show none of
            // them.
            InitializeComponent();
        }
    }
}
