/*
 * Shared booking step for BookAction and BookOnWaitingListAction. It clears cached activity data,
 * sends the booking request and returns the server message id as a successful result.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class BookActionBase
    {
        private readonly ICachedBookingClient _bookingClient;
        private readonly ICachedMembershipClient _membershipClient;

        protected BookActionBase(ICachedBookingClient bookingClient, ICachedMembershipClient membershipClient)
        {
            _bookingClient = bookingClient;
            _membershipClient = membershipClient;
        }

        protected async Task<ActionResult> BookActivity(string id, bool invalidateMembershipOptions = false)
        {
            // Both caches are invalidated before the request, so they are already cleared even if
            // the booking call throws.
            await _bookingClient.InvalidateScheduledActivitiesCacheAsync();
            await _bookingClient.InvalidateMemberBookingsCacheAsync();

            BookScheduledActivityActionResult result = await _bookingClient.BookMemberOntoScheduledActivityAsync(id);

            // Only callers passing true, such as BookAction, also drop cached membership options;
            // the waiting-list path leaves them.
            if (invalidateMembershipOptions)
            {
                await _membershipClient.InvalidateMembershipOptionsAsync();
            }

            return ActionResult.Ok(result.MessageId);

        }
    }
}
