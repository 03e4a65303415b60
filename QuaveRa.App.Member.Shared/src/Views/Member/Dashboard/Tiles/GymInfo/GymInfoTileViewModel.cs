/*
 * Keeps SelectedGym equal to the gym of interest reported by IGymInfoService. It reloads the gym
 * on load, on refresh and whenever a GymAttendanceConfigUpdatedEvent arrives; a tap opens the gym
 * list page modally.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Services.Gyms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymInfo
{
    /// <summary>
    /// Dashboard tile with the opening hours of the gym of interest. It follows the gym chosen on
    /// the gym selector tile; a tap opens the member's gym list.
    /// </summary>
    public class GymInfoTileViewModel : TileViewModelBase
    {
        private readonly IGymInfoService _gymInfoService;
        private Gym _selectedGym;

        public GymInfoTileViewModel(IGymInfoService gymInfoService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _gymInfoService = gymInfoService;
            SubscribeToEvent<GymAttendanceConfigUpdatedEvent, GymAttendanceConfigData>(HandleGymAttendanceConfigUpdated);
        }

        public Gym SelectedGym
        {
            get => _selectedGym;
            private set
            {
                // When the service returns an equal gym, no change is raised and the view is not
                // updated.
                if (Equals(_selectedGym, value)) return;
                _selectedGym = value;
                OnPropertyChanged(nameof(SelectedGym));
            }
        }

        protected override async Task OnLoadDataAsync()
        {
            await RefreshGymDataAsync();
        }

        protected override Task OnRefreshDataAsync() => RefreshGymDataAsync();

        internal override Task TileTappedAsync(object commandParameter) => OnNavigateModalRequest("MemberGymListPage", null);

        /// <summary>
        /// The event's data is not used; any update just queries the service again.
        /// </summary>
        private Task HandleGymAttendanceConfigUpdated(GymAttendanceConfigData arg) => RefreshGymDataAsync();

        /// <summary>
        /// Load, refresh and the event handler all use this single path, so they always agree on
        /// the gym.
        /// </summary>
        private async Task RefreshGymDataAsync()
        {
            SelectedGym = await _gymInfoService.GetCurrentGymOfInterest();
        }
    }
}
