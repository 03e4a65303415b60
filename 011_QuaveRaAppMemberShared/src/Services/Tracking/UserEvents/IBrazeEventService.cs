using QuaveRa.App.Common.Contracts.ConfigCat.FeatureSwitches;
using QuaveRa.App.Common.Contracts.Services.Analytics.Braze;

namespace QuaveRa.App.Member.Shared.Services.Tracking.UserEvents
{
    /// <summary>
    /// Contract for sending a named event straight to Braze, with or without a property bag.
    /// </summary>
    public interface IBrazeEventService
    {
        void PostEvent(string name);
        void PostEvent(string name, UserEventProperties properties);
    }
}
