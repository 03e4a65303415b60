using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.BringAFriend
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BringABuddyPage : PgContentPage
    {
        /// <summary>
        /// Bring a buddy: the current buddy with its invite, remove or upgrade button and the visit
        /// allowance; the view model is BringABuddyPageViewModel.
        /// </summary>
        public BringABuddyPage()
        {
            InitializeComponent();
        }
    }
}
