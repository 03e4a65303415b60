/*
 * Code-behind for a XAML page built on PgContentPage, with its markup compiled at build time and
 * no added behaviour.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreliminaryStreakPage : PgContentPage
    {
        public PreliminaryStreakPage()
        {
            // Loads the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
