/*
 * Manages saved class search filters, with every async call reporting its outcome as a boolean.
 * IsSavedFilterAsync takes a plain ClassSearchFilter instead of a saved one. Clearing both temp
 * and persistent filters is asynchronous, while clearing temp filters alone is synchronous.
 */
using QuaveRa.App.Member.Contracts.DataTransfer;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    //Interface to get all the persisted saved filters
    public interface ISavedFilterService
    {
        Task<List<SavedClassSearchFilter>> GetAllSavedFiltersAsync();

        Task<bool> SaveFilterAsync(SavedClassSearchFilter filterToSave);

        Task<bool> SaveSingleFilterAsync(SavedClassSearchFilter filterToSave);

        Task<bool> RemoveFilterAsync(SavedClassSearchFilter filter);

        Task<bool> IsSavedFilterAsync(ClassSearchFilter filter);

        Task<bool> ClearTempAndPersistentFiltersAsync();

        bool ClearTempFilters();
    }
}
