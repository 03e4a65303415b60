/*
 * Code-behind for a Xamarin.Forms content view whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter.ContentViews {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymSelectionItemView : ContentView {

        public GymSelectionItemView() {
            // Builds the XAML-defined children; without this call the view stays empty.
            this.InitializeComponent();
        }

    }
}
