/*
 * Declares an asynchronous lookup of a scheduled-activity action from a booking action and a
 * booking status.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Actions.Activity;

namespace QuaveRa.App.Member.Shared.Factories
{
    public interface IScheduledActivityActionFactory
    {
        Task<IScheduledActivityAction> GetAction(BookingAction bookingAction, BookingStatus bookingStatus);
    }
}
