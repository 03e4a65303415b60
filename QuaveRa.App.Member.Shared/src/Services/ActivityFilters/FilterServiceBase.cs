/*
 * Keeps each member's list of saved activity search filters in a persistent cache, under one key
 * per UI culture and a separate key for booking induction. The list is also held in memory in
 * _filters, which every method shares, and _filtersAreInduction records which key that copy
 * belongs to. Subclasses supply the regular key, the number of items written to the cache, the
 * duration used for writes, and what happens after each change through PublishFilters. Saving puts
 * the newest filter at the front unless it equals the current front one. The capped list goes to
 * the cache and the full in-memory list is published.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public abstract class FilterServiceBase
    {
        /// <summary>
        /// Shared by every read and write below; every cache entry goes through it.
        /// </summary>
        private readonly IPersistentCacheManager _cacheManager;
        protected readonly ICachedMemberClient MemberClient;

        /// <summary>
        ///     Holds a list of saved <see cref="ActivitySearchFilter" />
        /// </summary>
        private List<SavedActivitySearchFilter> _filters;

        /// <summary>
        /// True when _filters was loaded or written for the induction key; LoadFiltersAsync
        /// compares it with the requested key to decide whether to reload.
        /// </summary>
        private bool _filtersAreInduction;

        protected FilterServiceBase(IPersistentCacheManager cacheManager, ICachedMemberClient memberClient)
        {
            _cacheManager = cacheManager;
            MemberClient = memberClient;
        }

        /// <summary>
        /// Number of items written to the cache by SaveFilterAsync and SaveSingleFilterAsync; the
        /// in-memory list itself is not trimmed.
        /// </summary>
        protected abstract int MaxItems { get; }

        /// <summary>
        /// Duration used for every write; entries created on a cache miss in
        /// GetAllSavedFiltersAsync use CacheProfile.Infinite instead.
        /// </summary>
        protected abstract CacheProfile CacheSlidingDuration { get; }

        /// <summary>
        ///     A list of saved <see cref="ActivitySearchFilter" /> items used by the activity search filter
        /// </summary>
        /// <returns>
        ///     List of <see cref="SavedActivitySearchFilter" /> items of last used 
        ///     <see cref="ActivitySearchFilter" />
        ///     filters
        /// </returns>
        public async Task<List<SavedActivitySearchFilter>> GetAllSavedFiltersAsync(bool isBookingInduction = false)
        {
            var key = isBookingInduction ?
                          await BuildInductionFilterCacheKey() :
                          await BuildFilterCacheKey();
            // On a cache miss, the list currently held in _filters, or a new empty list when none
            // is held, is stored under the key with no expiry and returned.
            var items = await _cacheManager.GetOrCreateObjectAsync(
                key: key,
                createFunc: () => _filters ?? new List<SavedActivitySearchFilter>(),
                cacheDuration: CacheProfile.Infinite);

            return items;
        }

        protected abstract Task<string> BuildFilterCacheKey();

        /// <summary>
        ///     Use this method to save an activity search filter, this will
        ///     cache only the last <see cref="MaxItems" /> items
        /// </summary>
        /// <param name="filterToSave">Activity filter selection to save for persistent filters state</param>
        /// <returns>
        ///     true/false to identify if filter was saved successfully
        /// </returns>
        public async Task<bool> SaveFilterAsync(SavedActivitySearchFilter filterToSave, bool isBookingInduction = false)
        {
            await LoadFiltersAsync(isBookingInduction);

            // Saving a filter equal to the newest one changes nothing and publishes nothing, yet
            // still reports success; the comparison reorders the Gyms of both filters.
            if (_filters.Count > 0 && FiltersAreEqual(_filters[0].Filter, filterToSave.Filter))
            {
                return true;
            }

            // Example with MaxItems 5: a held list of 5 becomes 6 in memory, while only the first
            // 5, newest first, are written, so the oldest drops out of the cache.
            _filters.Insert(0, filterToSave);
            var key = isBookingInduction
                          ? await BuildInductionFilterCacheKey()
                          : await BuildFilterCacheKey();

            await _cacheManager.InsertObjectAsync(key,
                                                  _filters.Take(MaxItems).ToList(),
                                                  CacheSlidingDuration);

            PublishFilters(_filters);
 
            return true;
        }

        /// <summary>
        /// saves a filter to be used as a temp filter
        /// </summary>
        public async Task<bool> SaveSingleFilterAsync(SavedActivitySearchFilter filterToSave, bool isBookingInduction = false)
        {
            // Replaces the held list outright and sets the flag, so a later LoadFiltersAsync for
            // the same key reuses this one-item list without reading the cache.
            _filters = new List<SavedActivitySearchFilter>
            {
                filterToSave
            };
            _filtersAreInduction = isBookingInduction;

            var key = isBookingInduction
                          ? await BuildInductionFilterCacheKey()
                          : await BuildFilterCacheKey();

            await _cacheManager.InsertObjectAsync(key,
                                                  _filters.Take(MaxItems).ToList(),
                                                  CacheSlidingDuration);

            PublishFilters(_filters);

            return true;
        }

        protected abstract void PublishFilters(List<SavedActivitySearchFilter> filters);

        /// <summary>
        /// Loads the list from the key that matches isBookingInduction when none is held yet or
        /// the held one belongs to the other key. The held list is dropped first, so a cache miss
        /// doesn't store it under this key.
        /// </summary>
        private async Task LoadFiltersAsync(bool isBookingInduction)
        {
            if (_filters == null || _filtersAreInduction != isBookingInduction)
            {
                _filters = null;
                _filters = await GetAllSavedFiltersAsync(isBookingInduction);
                _filtersAreInduction = isBookingInduction;
            }
        }

        public async Task RemoveFilterAsync(SavedActivitySearchFilter filterToRemove)
        {
            // Always works on the regular key's list; every entry whose Id matches is dropped, and
            // the remaining list is written without the MaxItems cap.
            await LoadFiltersAsync(false);

            _filters = _filters.Where(currentFilter => filterToRemove.Id != currentFilter.Id).ToList();
            var key = await BuildFilterCacheKey();
            await _cacheManager.InsertObjectAsync(key,
                                                  _filters,
                                                  CacheSlidingDuration);

            PublishFilters(_filters);
        }

        public async Task<bool> IsSavedFilterAsync(ActivitySearchFilter filter)
        {
            // Loads from the regular key only when nothing is held; otherwise whichever list is in
            // memory is searched.
            if (_filters == null)
            {
                _filters = await GetAllSavedFiltersAsync();
            }

            return _filters.Any(currentFilter => FiltersAreEqual(currentFilter.Filter, filter));
        }

        private bool FiltersAreEqual(ActivitySearchFilter currentFilter, ActivitySearchFilter targetFilter)
        {
            // Sorting by name makes the same gyms in a different order compare equal; the sorted
            // sequences overwrite the Gyms of both passed filters.
            currentFilter.Gyms = currentFilter.Gyms.OrderBy(g => g.Name);
            targetFilter.Gyms = targetFilter.Gyms.OrderBy(g => g.Name);

            // Every serialized property must match exactly, so two filters that differ in any
            // other value are treated as different.
            return JsonConvert.SerializeObject(currentFilter).Equals(JsonConvert.SerializeObject(targetFilter));
        }

        /// <summary>
        /// Empties only the in-memory list, keeping the same list instance when one exists; the
        /// cache and _filtersAreInduction are left unchanged.
        /// </summary>
        public bool ClearTempFilters()
        {
            if (_filters == null)
            {
                _filters = new List<SavedActivitySearchFilter>();
            }
            else
            {
                _filters.Clear();
            }

            return true;
        }

        public async Task<bool> ClearTempAndPersistentFiltersAsync(bool isBookingInduction = false)
        {
            ClearTempFilters();
            // Setting the flag lets the now-empty list count as loaded for this key, so the next
            // save starts from it.
            _filtersAreInduction = isBookingInduction;
            var key = isBookingInduction
                          ? await BuildInductionFilterCacheKey()
                          : await BuildFilterCacheKey();
 
            // Overwrites the cached entry with an empty list rather than removing it.
            await _cacheManager.InsertObjectAsync(key, 
                                                  _filters, 
                                                  CacheSlidingDuration);

            PublishFilters(_filters);
    
            return true;
        }

        /// <summary>
        /// Builds a key of the form InductionFilterList-123-en-GB for ExternalId 123 under the
        /// en-GB culture; a null member or Id leaves the middle part empty.
        /// </summary>
        private async Task<string> BuildInductionFilterCacheKey()
        {
            var memberDetails = await MemberClient.GetMemberDetailsAsync();
            return string.Format("{0}-{1}-{2}",
                                 WellKnownCacheNames.InductionFilterList,
                                 memberDetails?.Id?.ExternalId,
                                 CultureInfo.CurrentUICulture);
        }
    }
}
