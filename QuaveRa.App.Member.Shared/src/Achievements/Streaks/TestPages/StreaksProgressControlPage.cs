/*
 * Code-behind for a XAML page whose markup is compiled at build time and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreaksProgressControlPage
    {
        public StreaksProgressControlPage()
        {
            // Builds the controls declared in the paired XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
