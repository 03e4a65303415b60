/*
 * Dashboard tile view whose layout comes entirely from its paired XAML, compiled at build time.
 */
using QuaveRa.App.Member.Automation.Providers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartMembership
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestartMembershipTile : ContentView
    {
        public RestartMembershipTile()
        {
            // Builds the child controls declared in the XAML; without this call the tile shows
            // nothing.
            InitializeComponent();
        }
    }
}
