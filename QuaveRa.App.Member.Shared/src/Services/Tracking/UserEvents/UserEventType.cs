/*
 * Pairs an event name with its category, which defaults to Other when the constructor is given
 * none.
 */
namespace QuaveRa.App.Member.Shared.Services.Tracking.UserEvents
{
    public class UserEventType
    {
        public UserEventType(string eventName, EventType eventType = EventType.Other)
        {
            EventName = eventName;
            EventType = eventType;
        }
        
        public string EventName { get; set; }
        
        public EventType EventType { get; set; }
    }
}
