/*
 * Picks the list-row template for a gym slot from the activity's UI state. Anything that is not a
 * MemberScheduledActivity, and any "no activities" placeholder, gets Empty. Each known
 * ActivityUIState maps to the template property of the same name, and any other state falls back
 * to None.
 */
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Templates
{
    public class GymSlotDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Available { get; set; }
        public DataTemplate WaitingList { get; set; }
        public DataTemplate FullyBooked { get; set; }
        public DataTemplate Booked { get; set; }
        public DataTemplate Unavailable { get; set; }
        public DataTemplate Upgrade { get; set; }
        public DataTemplate None { get; set; }
        public DataTemplate Empty { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The placeholder check comes before the switch, so a placeholder always shows Empty
            // whatever its UIState.
            if (!(item is MemberScheduledActivity activity) || activity.IsNoActivitiesPlaceholder)
            {
                return Empty;
            }

            switch (activity.UIState)
            {   
                case ActivityUIState.None:
                    return None;
                case ActivityUIState.Available:
                    return Available;
                case ActivityUIState.WaitingList:
                    return WaitingList;
                case ActivityUIState.FullyBooked:
                    return FullyBooked;
                case ActivityUIState.Booked:
                    return Booked;
                case ActivityUIState.Unavailable:
                    return Unavailable;
                case ActivityUIState.Upgrade:
                    return Upgrade;
            }

            // Reached only for a UIState value that no case matches. Such a row gets the same
            // template as ActivityUIState.None.
            return None;
        }
    }
}
