/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnboardingBookInductionTile : ContentView
    {
        public OnboardingBookInductionTile()
        {
            // Builds the XAML-defined children; any named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
