/*
 * Manages saved activity search filters, listing, saving, removing and checking them, with four of
 * the seven calls taking an isBookingInduction flag that defaults to false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    public interface ISavedFilterService
    {
        Task<List<SavedActivitySearchFilter>> GetAllSavedFiltersAsync(bool isBookingInduction = false);
        Task<bool> SaveFilterAsync(SavedActivitySearchFilter filterToSave, bool isBookingInduction = false);
        Task<bool> SaveSingleFilterAsync(SavedActivitySearchFilter filterToSave, bool isBookingInduction = false);
        Task RemoveFilterAsync(SavedActivitySearchFilter filter);
        Task<bool> IsSavedFilterAsync(ActivitySearchFilter filter);
        Task<bool> ClearTempAndPersistentFiltersAsync(bool isBookingInduction = false);
        /// <summary>
        /// The only synchronous member; it returns bool, while the temp-and-persistent variant is
        /// asynchronous.
        /// </summary>
        bool ClearTempFilters();
    }
}
