/*
 * Constructs the guest personal details page, whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuestPersonalDetailsPage : PgContentPage
    {
        public GuestPersonalDetailsPage()
        {
            // Builds the XAML-defined layout; its named elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
