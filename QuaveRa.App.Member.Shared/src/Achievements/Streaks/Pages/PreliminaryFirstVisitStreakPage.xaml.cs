/*
 * Code-behind for a XAML page built on PgContentPage, whose constructor only loads its markup.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Pages
{
    public partial class PreliminaryFirstVisitStreakPage : PgContentPage
    {
        public PreliminaryFirstVisitStreakPage()
        {
            // Builds the page from its XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
