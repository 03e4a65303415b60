/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from its XAML markup.
 */
using QuaveRa.App.Member.Shared.Views.Sessions.Overview;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Sessions
{
    public partial class SessionsTabPage : ContentPage
    {
        public SessionsTabPage()
        {
            // Builds the controls declared in the XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
