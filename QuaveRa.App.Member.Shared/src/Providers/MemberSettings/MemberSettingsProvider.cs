/*
 * Loads and saves one MemberSettings object per member in the persistent cache, keyed by the
 * member's external id. Reads and updates each run on the thread pool and take the same
 * single-slot semaphore, so an update's read-modify-write cycle cannot interleave with another
 * update or a read. When no member details are available, a fresh default object is returned, and
 * updates are applied to it but not stored.
 */
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Services.Caching;
using Xamarin.Forms.Internals;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Providers.MemberSettings
{
    public class MemberSettingsProvider : IMemberSettingsProvider
    {
        private readonly IPersistentCacheManager _persistentCacheManager;
        private readonly ICachedMemberClient _memberClient;
        /// <summary>
        /// GetSettingsInternalAsync does not take this guard itself, so it must only be called by
        /// code that already holds it.
        /// </summary>
        private readonly SemaphoreSlim _updateGuard = new SemaphoreSlim(1, 1);
        
        public MemberSettingsProvider(IPersistentCacheManager baseCacheManager, ICachedMemberClient memberClient)
        {
            _persistentCacheManager = baseCacheManager;
            _memberClient = memberClient;
        }

        public Task<MemberSettings> GetSettingsAsync()
        {
            return Task.Run(async () =>
            {
                try
                {
                    await _updateGuard.WaitAsync();
                    return await GetSettingsInternalAsync();
                }
                finally
                {
                    _updateGuard.Release();
                }
            });
        }

        public async Task<T> GetSettingAsync<T>(Expression<System.Func<MemberSettings, T>> selector)
        {
            var settings = await GetSettingsAsync();

            // The selector body must be a direct property access such as s => s.LastCulture; any
            // other shape makes one of these casts throw.
            var prop = (PropertyInfo) ((MemberExpression) selector.Body).Member;
            var value = prop.GetValue(settings);

            return (T) value;
        }

        private async Task<MemberSettings> GetSettingsInternalAsync()
        {
            var memberDetails = await _memberClient.GetMemberDetailsAsync();

            if (memberDetails != null)
            {
                var cacheKey = string.Format(WellKnownCacheNames.MemberSettings, memberDetails.Id.ExternalId);
                // A member with nothing stored yet gets a new default MemberSettings from the
                // factory.
                var settings = await _persistentCacheManager.GetOrCreateObjectAsync(cacheKey, () => new MemberSettings(),
                    CacheProfile.Infinite);

                return settings;
            }

            // Without member details there is no cache key, so a new default object is returned
            // and nothing is cached.
            return new MemberSettings();
        }

        public Task<MemberSettings> UpdateSettingsAsync(System.Action<MemberSettings> updateAction)
        {
            var updateActions = new[] {updateAction};
            return UpdateSettingsAsync(updateActions);
        }

        public Task<MemberSettings> UpdateSettingsAsync(System.Collections.Generic.IEnumerable<System.Action<MemberSettings>> updateActions)
        {
            return Task.Run(async () =>
            {
                await _updateGuard.WaitAsync();

                try
                {
                    var settings = await GetSettingsInternalAsync();

                    updateActions.ForEach(action =>
                    {
                        // Null actions are skipped; the rest run in order on the same instance, so
                        // later actions see earlier changes.
                        if (action == null) return;
                        action.Invoke(settings);
                    });

                    // Member details are fetched again to build the key; if they are now null, the
                    // changed object is returned but not saved.
                    var memberDetails = await _memberClient.GetMemberDetailsAsync();

                    if (memberDetails != null)
                    {
                        var cacheKey = string.Format(WellKnownCacheNames.MemberSettings, memberDetails.Id.ExternalId);
                        // The whole settings object is written under the member's key.
                        await _persistentCacheManager.InsertObjectAsync(cacheKey, settings, CacheProfile.Infinite);
                    }

                    return settings;
                }
                finally
                {
                    _updateGuard.Release();
                }
            });
        }
    }
}
