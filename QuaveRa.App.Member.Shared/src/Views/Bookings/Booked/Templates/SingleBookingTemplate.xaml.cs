using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Templates {
    public partial class SingleBookingTemplate : ResourceDictionary {
        /// <summary>
        /// Code-behind for the single booking cell template, so its merged TemplateStyles.xaml
        /// is found relative to this file, as for GymSlotAndActivityTemplate.
        /// </summary>
        public SingleBookingTemplate() {
            InitializeComponent();
        }
    }
}
