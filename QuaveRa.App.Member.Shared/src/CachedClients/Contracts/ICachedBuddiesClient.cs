/*
 * Buddy access with caching: fetch the buddy list, delete a buddy by id, get a translated share
 * link, and invalidate the cached list. Every method except InvalidateMemberBuddiesAsync accepts
 * an optional cancellation token.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedBuddiesClient
    {
        Task<List<Buddy>> GetMemberBuddiesAsync(CancellationToken? cancellationToken = default);

        Task DeleteBuddyAsync(string buddyId, CancellationToken? cancellationToken = default);

        Task<TranslatedUrl> GetBuddyShareLinkAsync(CancellationToken? cancellationToken = default);

        Task InvalidateMemberBuddiesAsync();
    }
}
