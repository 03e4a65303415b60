/*
 * Variant of the filter service that keeps a single saved filter with no expiry, publishes
 * nothing, and falls back to a filter holding only the member's home gym when none is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public abstract class GymFilterServiceBase : FilterServiceBase
    {
        protected GymFilterServiceBase(IPersistentCacheManager cacheManager,
                                       ICachedMemberClient memberClient)
            : base(cacheManager, memberClient)
        {
        }

        /// <summary>
        /// Only the newest filter reaches the cache, although earlier ones stay in the in-memory
        /// list until it is reloaded.
        /// </summary>
        protected override int MaxItems => 1;

        protected override CacheProfile CacheSlidingDuration => CacheProfile.Infinite;

        /// <summary>
        /// Returns the first saved filter under the regular key. When there is none, it builds a
        /// filter whose sole gym is the member's home gym, saves it and returns it.
        /// </summary>
        public async Task<SavedActivitySearchFilter> GetOrCreateDefaultAsync()
        {
            var filters = await GetAllSavedFiltersAsync();
            if (filters?.Any() == true)
            {
                return filters.First();
            }
            
            var memberDetails = await MemberClient.GetMemberDetailsAsync();
            var homeGymFilter = new SavedActivitySearchFilter();
            var filterOptions = new List<FilterOption>()
            {
                new FilterOption()
                {
                    Id = memberDetails.HomeGym.Id,
                    Name = memberDetails.HomeGym.Name
                }
            };

            homeGymFilter.Filter.Gyms = filterOptions;
            await SaveFilterAsync(homeGymFilter);
            return homeGymFilter;
        }

        /// <summary>
        /// Only replaces the gyms on the passed filter with the home gym; nothing is saved or
        /// cached, so a caller must save it to keep the change.
        /// </summary>
        public async Task ResetToDefaultAsync(SavedActivitySearchFilter savedActivitySearchFilter)
        {
            var memberDetails = await MemberClient.GetMemberDetailsAsync();
            var filterOptions = new List<FilterOption>()
            {
                new FilterOption()
                {
                    Id = memberDetails.HomeGym.Id,
                    Name = memberDetails.HomeGym.Name
                }
            };

            savedActivitySearchFilter.Filter.Gyms = filterOptions;
        }        
 
        /// <summary>
        /// Left empty, so saves, removals and clears raise no notification for gym filters.
        /// </summary>
        protected override void PublishFilters(List<SavedActivitySearchFilter> filters)
        {
        }
    }
}
