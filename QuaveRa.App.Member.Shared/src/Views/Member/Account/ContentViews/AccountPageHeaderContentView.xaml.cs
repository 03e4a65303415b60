/*
 * Code-behind for a XAML-defined view, whose markup is compiled at build time and loaded in the
 * constructor.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPageHeaderContentView
    {
        public AccountPageHeaderContentView()
        {
            // Builds the elements declared in the XAML; named element fields stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
