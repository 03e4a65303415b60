/*
 * Carries one activity id string, set in the constructor and read-only afterwards.
 */
namespace QuaveRa.App.Member.Shared.Models.Events
{
    public class ScheduledActivityUpdatedEventArgs
    {
        public string ScheduledActivityId { get; }
        
        public ScheduledActivityUpdatedEventArgs(string id)
        {
            ScheduledActivityId = id;
        }
    }
}
