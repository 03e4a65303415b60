/*
 * Where API call data came from: the backend, an in-memory cache or a local cache.
 */
namespace QuaveRa.App.Common.Tracking
{
    public enum ApiCallDataSource
    {
        Backend,

        InMemoryCache,

        LocalCache,
    }
}
