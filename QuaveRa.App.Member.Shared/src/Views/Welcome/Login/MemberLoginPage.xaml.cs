using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberLoginPage : PgContentPage
    {
        /// <summary>
        /// Sign-in page: a title above the shared LoginView; the view model is
        /// MemberLoginPageViewModel.
        /// </summary>
        public MemberLoginPage()
        {
            InitializeComponent();
        }
    }
}
