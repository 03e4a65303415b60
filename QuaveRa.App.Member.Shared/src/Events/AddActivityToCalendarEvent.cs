/*
 * Fills calendar event fields from a scheduled activity: the description is the given prefix
 * joined directly to the activity's own, the title is a format string whose {0} gets the activity
 * name, and the location is the gym name, a space, then the studio.
 */
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Services.Calendar;

namespace QuaveRa.App.Member.Shared.Events
{
    public class AddActivityToCalendarEvent : AddToCalendarEvent
    {
        public AddActivityToCalendarEvent(MemberScheduledActivity activity, string description, string title)

        {
            StartDateTime = activity.ScheduledActivity.StartDateTime;
            EndDateTime = activity.ScheduledActivity.EndDateTime;
            EventDescription = description + activity.ScheduledActivity.Description;
            EventName = string.Format(title, activity.ScheduledActivity.Name);
            EventLocation = activity.ScheduledActivity.Gym.Name + " " + activity.ScheduledActivity.Studio;
        }
    }
}
