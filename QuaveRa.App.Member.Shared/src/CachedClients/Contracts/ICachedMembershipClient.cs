/*
 * Membership data with caching: details and available options, an unfreeze request that returns a
 * V2 API action result, and separate invalidations for details and options.
 */
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.Api.Contracts.V2;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedMembershipClient
    {
        Task<Membership> GetMembershipDetailsAsync(
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Options come back as an IList rather than a List.
        /// </summary>
        Task<IList<MembershipOption>> GetMembershipOptionsAsync(
            CancellationToken? cancellationToken = default);

        Task<UnfreezeActionResult> UnfreezeMembershipAsync(
            CancellationToken? cancellationToken = default);

        Task InvalidateMembershipAsync();

        Task InvalidateMembershipOptionsAsync();
    }
}
