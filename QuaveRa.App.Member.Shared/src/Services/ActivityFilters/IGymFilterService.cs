/*
 * Extends ISavedFilterService with two calls around a default SavedActivitySearchFilter:
 * GetOrCreateDefaultAsync and ResetToDefaultAsync.
 */
using QuaveRa.App.Member.Shared.Models.Activities;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public interface IGymFilterService : ISavedFilterService
    {
        Task<SavedActivitySearchFilter> GetOrCreateDefaultAsync();
        Task ResetToDefaultAsync(SavedActivitySearchFilter savedActivitySearchFilter);
    }
}
