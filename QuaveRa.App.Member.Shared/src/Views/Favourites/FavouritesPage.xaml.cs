/*
 * Code-behind for a PgContentPage whose layout comes from its paired XAML, compiled at build time.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Favourites
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavouritesPage : PgContentPage
    {
        public FavouritesPage()
        {
            // Builds the XAML-declared elements; any named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
