/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.PersonalTraining.Tiles
{
    public partial class PersonalTrainingTile : ContentView
    {
        public PersonalTrainingTile()
        {
            // Builds the XAML-declared children; nothing exists before this call.
            InitializeComponent();
        }
    }
}
