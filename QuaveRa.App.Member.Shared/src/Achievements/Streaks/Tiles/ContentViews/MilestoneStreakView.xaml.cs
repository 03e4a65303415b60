/*
 * Code-behind for a grid view laid out entirely by its compiled XAML.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Tiles.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MilestoneStreakView : PgGrid
    {
        public MilestoneStreakView()
        {
            // Loads the markup's children; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}
