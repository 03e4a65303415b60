/*
 * Dashboard tile view whose layout comes from XAML compiled at build time; the code-behind only
 * loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.MarkupExtensions;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DayPassUpgradeTile : ContentView
    {
        public DayPassUpgradeTile ()
        {
            // Creates the XAML-declared elements, so named children exist only after this call.
            InitializeComponent ();
        }
    }
}
