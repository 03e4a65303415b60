/*
 * Holds the member's currently active activity search filter by overriding the settings of
 * FilterServiceBase: a limit of one item, an infinite cache profile, a cache key per member and
 * per language, and publishing of changes. The Prism event is looked up once in the constructor
 * and reused on every publish.
 */
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.Caching;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public class ActiveFilterService : FilterServiceBase, IActiveFilterService
    {
        private readonly ActiveFiltersUpdatedEvent _activeFilterUpdatedEvent;

        public ActiveFilterService(IEventAggregator eventAggregator, IPersistentCacheManager cacheManager, ICachedMemberClient memberClient)
            : base(cacheManager, memberClient)
        {
            _activeFilterUpdatedEvent = eventAggregator.GetEvent<ActiveFiltersUpdatedEvent>();
        }

        protected override int MaxItems => 1;
        protected override CacheProfile CacheSlidingDuration => CacheProfile.Infinite;

        protected override async Task<string> BuildFilterCacheKey()
        {
            MemberDetails memberDetails = await MemberClient.GetMemberDetailsAsync();
            // The key joins the list name, the member's external id and the current UI culture, so
            // switching language reads a different entry. When member details or its Id is null,
            // the middle segment is left empty.
            return $"{WellKnownCacheNames.ActiveFilterList}-{memberDetails?.Id?.ExternalId}-{CultureInfo.CurrentUICulture}";
        }

        protected override void PublishFilters(List<SavedActivitySearchFilter> filters)
        {
            _activeFilterUpdatedEvent.Publish(filters);
        }
    }
}
