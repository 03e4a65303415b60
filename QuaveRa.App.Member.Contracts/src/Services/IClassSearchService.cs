/*
 * Describes class search in three steps: fetch class list data for an array of gym identifiers,
 * build filter options from the UI search results, then narrow those results with a chosen class
 * search filter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts;
using QuaveRa.Api.Contracts.Extensions;
using QuaveRa.App.Member.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IClassSearchService
    {
        Task<IEnumerable<ClassListItemData>> RetrieveClassesAsync(int[] gyms);

        Task<ClassSearchFilterOptions> GetFilterOptionsAsync(IList<ClassListItemUI> searchResults);

        IEnumerable<ClassListItemUI> FilterClasses(
            IEnumerable<ClassListItemUI> searchResults,
            ClassSearchFilter classSearchFilter);
    }
}
