/*
 * Code-behind for a dashboard tile whose XAML is compiled at build time, built on PgFlatFrame.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class GymBusynessTile : PgFlatFrame
    {
        public GymBusynessTile()
        {
            // Builds the views declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
