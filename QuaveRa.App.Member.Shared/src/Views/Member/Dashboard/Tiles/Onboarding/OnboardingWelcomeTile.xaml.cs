/*
 * Code-behind for an onboarding welcome tile whose layout is declared in XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnboardingWelcomeTile : ContentView
    {
        public OnboardingWelcomeTile()
        {
            // Builds the XAML-declared content; without this call the view has no children.
            InitializeComponent();
        }
    }
}
