/*
 * Xamarin.Forms content view whose layout comes entirely from its XAML markup.
 */
namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts
{
    public partial class IndividualWorkoutsSubTabView : Xamarin.Forms.ContentView
    {
        public IndividualWorkoutsSubTabView()
        {
            // Loads the XAML layout, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
