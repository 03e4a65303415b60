/*
 * A Xamarin.Forms view whose constructor builds its layout declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.NextWorkout
{
    public partial class NextWorkoutTile : ContentView
    {
        public NextWorkoutTile ()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
