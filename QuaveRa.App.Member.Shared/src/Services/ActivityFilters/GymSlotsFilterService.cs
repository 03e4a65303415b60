/*
 * Gym filter service whose saved filter is stored per member and per UI culture under the
 * gym-slots list name.
 */
using System.Globalization;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public class GymSlotsFilterService : GymFilterServiceBase, IGymSlotsFilterService
    {
        public GymSlotsFilterService(IPersistentCacheManager cacheManager,
                                 ICachedMemberClient memberClient)
            : base(cacheManager, memberClient)
        {
        }
        /// <summary>
        /// For ExternalId 123 under en-GB the key is GymSlotsFilterList-123-en-GB, so each UI
        /// language keeps its own saved filter.
        /// </summary>
        protected override async Task<string> BuildFilterCacheKey()
        {
            var memberDetails = await MemberClient.GetMemberDetailsAsync();
            return string.Format("{0}-{1}-{2}",
                                 WellKnownCacheNames.GymSlotsFilterList,
                                 memberDetails.Id.ExternalId,
                                 CultureInfo.CurrentUICulture);
        }
    }
}
