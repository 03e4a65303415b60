// Stand-in for ConfigCat's config cache contract, which the app implements over its own blob cache.
using System.Threading;
using System.Threading.Tasks;

namespace ConfigCat.Client
{
    public interface IConfigCatCache
    {
        void Set(string key, string value);

        Task SetAsync(string key, string value, CancellationToken cancellationToken = default);

        string Get(string key);

        Task<string> GetAsync(string key, CancellationToken cancellationToken = default);
    }
}
