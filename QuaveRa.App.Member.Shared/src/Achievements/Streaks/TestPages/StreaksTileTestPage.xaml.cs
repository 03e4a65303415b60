/*
 * XAML code-behind page whose constructor loads its markup-defined layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    public partial class StreaksTileTestPage : PgContentPage
    {
        public StreaksTileTestPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
