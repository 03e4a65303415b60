/*
 * Code-behind for the goal-setting training page; it only builds the XAML-defined view on
 * construction.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.SetGoal
{
    public partial class TrainingSetGoalPage : PgContentPage
    {
        public TrainingSetGoalPage()
        {
            InitializeComponent();
        }
    }
}
