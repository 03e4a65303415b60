using System.Collections.ObjectModel;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.Models.Gym;

namespace QuaveRa.App.Member.Shared.Services.Gyms
{
    /// <summary>
    /// Provides gym details, closure state, gym notifications and grouped gym lists for filter
    /// pickers.
    /// </summary>
    public interface IGymInfoService
    {
        /// <summary>
        /// If the current member has a home gym, return it.
        /// If they have gym of interest, return it.
        /// If they have neither, selected their closest gym to the current location that is "open" and return it.
        /// </summary>
        Task<Gym> GetCurrentGymOfInterest();

        Task<Gym> GetGymDetails(int gymId);

        Task<bool> GymIsClosed(int gymId);

        Task<Message> GetCurrentGymNotification();

        /// <summary>
        /// The group titles come from the caller, so any localisation happens before the call.
        /// </summary>
        Task<ObservableCollection<GymFilterGroupModel>> GetAllGroupedGyms(string homeGymGroupTitle, string allGymsGroupTitle);

        /// <summary>
        /// Uses the same group titles as GetAllGroupedGyms.
        /// </summary>
        Task<ObservableCollection<GymFilterGroupModel>> GetIncludedGroupedGyms(string homeGymGroupTitle, string allGymsGroupTitle);

        /// <summary>
        /// Searches inside groups that were already loaded; it makes no fetch.
        /// </summary>
        GymFilterItemModel GetGroupedGymById(ObservableCollection<GymFilterGroupModel> groupedGyms, int gymId);

        /// <summary>
        /// Takes and returns grouped collections, so the group structure is kept in the result.
        /// </summary>
        ObservableCollection<GymFilterGroupModel> SearchByGymName(ObservableCollection<GymFilterGroupModel> gyms, string searchText);
    }
}
