/*
 * Reads typed flag values by key with a default and optional user data; refreshable and
 * disposable.
 */
namespace QuaveRa.Common.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IFeatureFlagService : IDisposable
    {
        Task<T> GetValueAsync<T>(string key, T defaultValue, Dictionary<string, string> userData = null);
        
        Task ForceRefreshAsync();
    }
}
