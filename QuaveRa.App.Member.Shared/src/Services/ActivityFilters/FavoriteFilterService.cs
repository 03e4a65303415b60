/*
 * Stores the member's favorite activity search filters through FilterServiceBase and announces
 * every change over a Prism event so other parts of the app can refresh.
 */
using Prism.Events;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.Caching;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public class FavoriteFilterService : FilterServiceBase, IFavoriteFilterService
    {
        private readonly FavoriteFiltersUpdatedEvent _favoriteFilterUpdatedEvent;

        /// <summary>
        /// Favorites get the largest possible item limit and the infinite cache profile.
        /// </summary>
        protected override int MaxItems => int.MaxValue;
        protected override CacheProfile CacheSlidingDuration => CacheProfile.Infinite;

        public FavoriteFilterService(IEventAggregator eventAggregator,
            IPersistentCacheManager cacheManager,
            ICachedMemberClient memberClient)
            : base(cacheManager, memberClient)
        {
            _favoriteFilterUpdatedEvent = eventAggregator.GetEvent<FavoriteFiltersUpdatedEvent>();
        }

        /// <summary>
        /// The key is scoped to both the member and the current UI culture, e.g. the
        /// SavedFilterList name, then "-", the external id, then "-en-GB", so another member or
        /// language reads a separate list; member details are fetched on every call.
        /// </summary>
        protected override async Task<string> BuildFilterCacheKey()
        {
            var member = await MemberClient.GetMemberDetailsAsync();
            return WellKnownCacheNames.SavedFilterList + "-" + member.Id.ExternalId + "-" + CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Subscribers receive the whole list passed in.
        /// </summary>
        protected override void PublishFilters(List<SavedActivitySearchFilter> filters)
        {
            _favoriteFilterUpdatedEvent.Publish(filters);
        }
    }
}
