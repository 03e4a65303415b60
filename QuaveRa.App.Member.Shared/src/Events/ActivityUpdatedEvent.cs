/*
 * Prism event carrying ScheduledActivityUpdatedEventArgs to subscribers when a scheduled activity
 * is updated.
 */
using Prism.Events;
using QuaveRa.App.Member.Shared.Models.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class ActivityUpdatedEvent : PubSubEvent<ScheduledActivityUpdatedEventArgs>
    {
        public ActivityUpdatedEvent() : base()
        {

        }
    }
}
