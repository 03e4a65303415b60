// Stand-in for ConfigCat's client contract.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ConfigCat.Client
{
    public interface IConfigCatClient
    {
        Task<EvaluationDetails<T>> GetValueDetailsAsync<T>(string key, T defaultValue, User user = null);

        Task ForceRefreshAsync();

        /// <summary>Every flag with its value; the dictionary is a Dictionary&lt;string, object&gt;.</summary>
        Task<IDictionary<string, object>> GetAllValuesAsync(User user = null);
    }
}
