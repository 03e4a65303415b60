/*
 * Declares building a streak hash key string from an event name, the last session's local date and
 * optional event properties, which are null by default.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Helpers.Tracking
{
    public interface IUserEventHashKeyHelper
    {
        string GetStreakHashKey(string eventName, LocalDate lastSessionLocalDate, UserEventProperties userEventProperties = null);
    }
}
