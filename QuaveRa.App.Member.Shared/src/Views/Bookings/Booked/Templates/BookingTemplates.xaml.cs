/*
 * Loads a XAML dictionary of booking templates and chooses, per scheduled activity, the combined
 * template when a gym slot is booked alongside it, else the single one.
 */
using Xamarin.Forms;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Templates
{
    public partial class BookingTemplates : ResourceDictionary
    {
        public BookingTemplates() 
        {
            InitializeComponent();
        }
    }

    public class BookingTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SingleBooking { get; set; }
        public DataTemplate GymSlotAndActivityBooking { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items that are not a MemberScheduledActivity, including null, get no template.
            if (!(item is MemberScheduledActivity scheduledActivity))
            {
                return null;
            }

            return scheduledActivity.BookedGymSlot != null
                ? GymSlotAndActivityBooking
                : SingleBooking;
        }
    }
}
