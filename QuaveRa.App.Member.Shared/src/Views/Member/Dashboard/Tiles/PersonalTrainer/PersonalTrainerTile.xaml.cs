/*
 * Code-behind for a dashboard tile view; its constructor just loads the view's XAML layout through
 * InitializeComponent.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.PersonalTrainer
{
    [DesignTimeVisible(true)]
    public partial class PersonalTrainerTile : ContentView
    {
        public PersonalTrainerTile()
            => InitializeComponent();
    }
}
