/*
 * Code-behind for a dashboard tile whose constructor only loads its XAML-declared layout.
 */
using QuaveRa.App.Member.Shared.Models.Messaging;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Workouts
{
    public partial class WorkoutsTile
    {

        public WorkoutsTile()
        {
            InitializeComponent();
        }

    }
}
