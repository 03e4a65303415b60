/*
 * Holds a calendar event's start and end as NodaTime zoned date-times, plus its name, description
 * and location, with no logic.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Services.Calendar
{
    public class AddToCalendarEvent
    {
        public ZonedDateTime StartDateTime { get; set; }
        public ZonedDateTime EndDateTime { get; set; }
        public string EventName { get; set; }
        public string EventDescription { get; set; }
        public string EventLocation { get; set; }
    }
}
