/*
 * Backs a XAML resource dictionary whose entries are loaded from its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Templates {
    public partial class GymSlotAndActivityTemplate : ResourceDictionary {
        public GymSlotAndActivityTemplate() {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
