/*
 * Chooses the list-row template for an activity search result from its UIState, using templates
 * that are set on the selector's properties. Items that are not MemberScheduledActivity, and
 * placeholder rows, get the Empty template. Each known state maps to the template of the same
 * name, and unknown states fall back to None.
 */
using Xamarin.Forms;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Enums.Bookings;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Results.Templates
{
    public class ActivitySearchResultDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Available { get; set; }
        public DataTemplate WaitingList { get; set; }
        public DataTemplate FullyBooked { get; set; }
        public DataTemplate Booked { get; set; }
        public DataTemplate Unavailable { get; set; }
        public DataTemplate Upgrade { get; set; }
        public DataTemplate None { get; set; }
        public DataTemplate Empty { get; set; }
        public DataTemplate NonBookable { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item also fails the type test and gets Empty, and an unassigned template
            // property returns null.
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
                case ActivityUIState.NonBookable:
                    return NonBookable;
                // Any UIState value not listed above uses the None template.
                default:
                    return None;
            }
        }
    }
}
