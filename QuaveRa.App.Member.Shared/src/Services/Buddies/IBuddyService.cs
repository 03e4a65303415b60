/*
 * Buddy operations for the member: checks whether inviting and removing are allowed, fetches the
 * current buddy and the buddy allowance, and performs invite and remove. Text for name formatting
 * and the invite flow is passed in as BuddyServiceText.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Bookings;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Text;
using Prism.Services;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Member.Shared.Services.Buddies
{
    public interface IBuddyService
    {
        Task<bool> CanMemberInviteBuddy();

        Task<bool> CanMemberRemoveBuddy();

        Task<Buddy> GetCurrentBuddy();

        string FormatCurrentBuddyName(Buddy currentBuddy, BuddyServiceText text);

        /// <summary>
        /// Synchronous check on a FrequencyRestriction, separate from the async allowance fetch.
        /// </summary>
        bool IsUnlimitedBuddyAllowance(FrequencyRestriction restriction);

        Task Invite 
            (string pageName, BuddyServiceText text);

        Task Remove(string buddyId);

        Task<BuddyAllowanceResponse> GetMemberBuddyAllowanceAsync();
    }
}
