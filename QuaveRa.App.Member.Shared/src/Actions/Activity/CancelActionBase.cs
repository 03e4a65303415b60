/*
 * Shared cancellation step for CancelBookingAction and CancelWaitingListAction. It clears cached
 * activity and booking data, cancels by booking id and returns the server message id as a
 * successful result.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class CancelActionBase
    {
        private readonly ICachedBookingClient _bookingClient;
        private readonly ICachedMembershipClient _membershipClient;

        protected CancelActionBase(ICachedBookingClient bookingClient, ICachedMembershipClient membershipClient)
        {
            _bookingClient = bookingClient;
            _membershipClient = membershipClient;
        }

        protected async Task<ActionResult> CancelBooking(string id)
        {
            await _bookingClient.InvalidateScheduledActivitiesCacheAsync();
            await _bookingClient.InvalidateMemberBookingsCacheAsync();

            CancelMemberBookingActionResult result = await _bookingClient.CancelMemberBookingAsync(id);
            // Unlike BookActivity, this always invalidates membership options, and does so only
            // after the cancel call returns.
            await _membershipClient.InvalidateMembershipOptionsAsync();

            return ActionResult.Ok(result.MessageId);
        }
    }
}
