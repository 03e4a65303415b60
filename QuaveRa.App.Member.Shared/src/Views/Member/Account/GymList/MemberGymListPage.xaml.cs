/*
 * Code-behind for a XAML page compiled ahead of time; construction only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymList
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberGymListPage
    {
        public MemberGymListPage()
        {
            // Builds the elements declared in XAML; named elements are unset before this call.
            InitializeComponent();
        }
    }
}
