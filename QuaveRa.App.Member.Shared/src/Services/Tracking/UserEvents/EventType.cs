/*
 * Three-way classification of user events: views, interactions, and everything else.
 */
namespace QuaveRa.App.Member.Shared.Services.Tracking.UserEvents
{
    public enum EventType
    {
        Viewed,
        UserInteraction,
        Other
    }
}
