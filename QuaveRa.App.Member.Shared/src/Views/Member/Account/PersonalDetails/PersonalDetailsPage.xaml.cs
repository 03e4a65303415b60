/*
 * Code-behind for a Xamarin.Forms XAML view; its constructor only builds the markup-defined
 * layout.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.PersonalDetails
{
    public partial class PersonalDetailsPage
    {
        public PersonalDetailsPage()
        {
            InitializeComponent();
        }
    }
}
