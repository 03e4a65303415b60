/*
 * Recent-filter service that caches up to five recently used filters per member and culture,
 * writes them with CacheProfile.Week, and announces each change through Prism's event aggregator
 * so subscribers get the current list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Prism.Events;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public class RecentSavedFilterService : FilterServiceBase, IRecentSavedFilterService
    {
        /// <summary>
        /// Resolved once in the constructor and reused for every publish.
        /// </summary>
        private readonly RecentFiltersUpdatedEvent _recentFilterUpdatedEvent;

        /// <summary>
        /// Combined with the base class, a sixth save leaves the oldest filter out of the cache.
        /// </summary>
        protected override int MaxItems => 5;

        protected override CacheProfile CacheSlidingDuration => CacheProfile.Week;

        public RecentSavedFilterService(IEventAggregator eventAggregator,
                                        IPersistentCacheManager cacheManager,
                                        ICachedMemberClient memberClient)
            : base(cacheManager, memberClient)
        {
            _recentFilterUpdatedEvent = eventAggregator.GetEvent<RecentFiltersUpdatedEvent>();
        }

        /// <summary>
        /// Built by concatenation; for ExternalId 123 under en-GB it yields
        /// RecentFilterList-123-en-GB, and a null member or Id gives RecentFilterList--en-GB.
        /// </summary>
        protected override async Task<string> BuildFilterCacheKey()
        {
            var memberDetails = await MemberClient.GetMemberDetailsAsync();
            return WellKnownCacheNames.RecentFilterList + "-" +
                   memberDetails?.Id?.ExternalId + "-" +
                   CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Sends the full in-memory list, which can hold more than MaxItems after saves, to
        /// RecentFiltersUpdatedEvent subscribers.
        /// </summary>
        protected override void PublishFilters(List<SavedActivitySearchFilter> filters)
        {
            _recentFilterUpdatedEvent.Publish(filters);
        }
    }
}
