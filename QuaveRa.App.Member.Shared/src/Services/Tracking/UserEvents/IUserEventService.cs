/*
 * Posts typed user events and sets named string attributes; one PostEvent overload returns nothing
 * and the other, which takes a hash key, returns a Task to await.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Services.Tracking.UserEvents
{
    public interface IUserEventService
    {
        void PostEvent(UserEventType userEventType, UserEventProperties properties = null);

        Task PostEvent(UserEventType userEventType, string hashKey, UserEventProperties properties = null);

        void SetCustomAttribute(string attribute, string value);
    }
}
