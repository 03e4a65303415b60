/*
 * Code-behind for an onboarding tile view whose layout is declared in its XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    public partial class OnboardingDiscoverActivitiesTile : ContentView
    {       
        public OnboardingDiscoverActivitiesTile()
        {
            InitializeComponent();
        }
    }
}
