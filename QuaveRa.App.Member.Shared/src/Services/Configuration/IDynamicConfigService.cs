/*
 * Feature configuration backed by ConfigCat: Initialise takes an optional member client, GetValue
 * reads a boolean with a fallback, GetAllValues returns a key-to-object dictionary with manual
 * polling on by default, and RefreshAsync refreshes. IFeatureSwitchCache extends ConfigCat's cache
 * interface with InvalidateCache.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ConfigCat.Client;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public interface IDynamicConfigService
    {
        Task Initialise(ICachedMemberClient cachedMemberClient = null);
        Task<bool> GetValue(string key, bool defaultValue);
        string GetUserValue(string key);
        Task<IDictionary<string, object>> GetAllValues(bool forceManualPoll = true);
        Task RefreshAsync();
    }

    public interface IFeatureSwitchCache : IConfigCatCache
    {
        void InvalidateCache();
    }
}
