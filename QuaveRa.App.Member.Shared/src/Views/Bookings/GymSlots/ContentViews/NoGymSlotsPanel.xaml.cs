/*
 * Xamarin.Forms content view whose layout comes entirely from its paired XAML markup.
 */
using System.ComponentModel;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.ContentViews {
    [DesignTimeVisible(true)]
    public partial class NoGymSlotsPanel : ContentView {
        public NoGymSlotsPanel() {
            // Builds the XAML-declared children; without it the view renders empty.
            InitializeComponent();
        }
    }
}
