/*
 * Prism event carrying updated GymAttendanceConfigData to its subscribers.
 */
using QuaveRa.App.Member.Shared.Models.Events;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class GymAttendanceConfigUpdatedEvent : PubSubEvent<GymAttendanceConfigData>
    {
        public GymAttendanceConfigUpdatedEvent() : base()
        {

        }
    }
}
