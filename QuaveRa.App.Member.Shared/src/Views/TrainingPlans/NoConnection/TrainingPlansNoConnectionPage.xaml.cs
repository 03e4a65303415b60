/*
 * Xamarin.Forms page code-behind whose constructor only builds its XAML-defined layout through
 * InitializeComponent.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.NoConnection
{
    public partial class TrainingPlansNoConnectionPage : ContentPage
    {
        public TrainingPlansNoConnectionPage()
        {
            InitializeComponent();
        }
    }
}
