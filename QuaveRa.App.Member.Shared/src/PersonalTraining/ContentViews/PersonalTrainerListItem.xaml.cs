/*
 * Xamarin.Forms content view whose constructor builds its layout from the paired XAML.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.ContentViews {
    public partial class PersonalTrainerListItem : global::Xamarin.Forms.ContentView
    {
        public PersonalTrainerListItem() {
            InitializeComponent();
        }
    }
}
