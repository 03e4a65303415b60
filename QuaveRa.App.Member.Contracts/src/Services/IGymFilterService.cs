/*
 * Extends the saved filter contract with a default filter that can be fetched or created on
 * demand, or reset to its default when the caller passes a filter instance.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IGymFilterService : ISavedFilterService
    {
        Task<SavedClassSearchFilter> GetOrCreateDefaultAsync();

        Task ResetToDefaultAsync(SavedClassSearchFilter savedClassSearchFilter);
    }
}
