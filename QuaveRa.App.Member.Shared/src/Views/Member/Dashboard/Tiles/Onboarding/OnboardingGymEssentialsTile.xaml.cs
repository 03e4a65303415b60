/*
 * Code-behind for a dashboard tile whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnboardingGymEssentialsTile
    {
        public OnboardingGymEssentialsTile ()
        {
            // Builds the controls declared in the paired XAML; without this call the tile shows
            // nothing.
            InitializeComponent();
        }
    }
}
