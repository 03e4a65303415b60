/*
 * Posts a named event, with or without properties; neither overload gives the caller a result or a
 * task to await.
 */
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Services.Tracking.UserEvents
{
    public interface IBrazeEventService
    {
        void PostEvent(string name);
        void PostEvent(string name, UserEventProperties properties);
    }
}
