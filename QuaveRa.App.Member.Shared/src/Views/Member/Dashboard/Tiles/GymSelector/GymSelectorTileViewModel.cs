/*
 * Backs a dashboard tile that shows the member's current gym of interest and opens the gym info
 * config page modally when tapped. Loading starts a background refresh without awaiting it, and
 * each GymAttendanceConfigUpdatedEvent runs the same refresh. Every refresh stores the member
 * details first and then the selected gym. The tap handler reads both values and does nothing
 * until both are set.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Services.Gyms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymSelector
{
    public class GymSelectorTileViewModel : TileViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly IGymInfoService _gymInfoService;
        private MemberDetails _member;

        public Gym SelectedGym
        {
            get => _selectedGym;
            private set
            {
                // The static Equals accepts null on either side, so a refresh that returns an
                // equal gym raises no change notification.
                if (Equals(_selectedGym, value)) return;

                _selectedGym = value;
                OnPropertyChanged(nameof(SelectedGym));
            }
        }

        public GymSelectorTileViewModel(
            ICachedMemberClient memberClient,
            IGymInfoService gymInfoService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _memberClient = memberClient;
            _gymInfoService = gymInfoService;
            // The subscription is made in the constructor, so an update published before the first
            // load still triggers a refresh.
            SubscribeToEvent<GymAttendanceConfigUpdatedEvent, GymAttendanceConfigData>(HandleGymAttendanceConfigUpdated);
        }

        #region Data Loading

        protected override Task OnLoadDataAsync()
        {
            FireAndForgetStatusHelper.Run(RefreshGymData());
            // Returns at once so the base load does not wait on the client calls; the refresh
            // finishes later and reaches bindings through SelectedGym's change notification.
            return Task.CompletedTask;
        }

        #endregion Data Loading
        #region Commands

        /// <summary>
        /// Reads SelectedGym and _member, both set by RefreshGymData; a tap before that load
        /// finishes is ignored.
        /// </summary>
        internal override async Task TileTappedAsync(object commandParameter)
        {
            if (SelectedGym == null || _member == null) return;

            var navParams = new NavigationParameters
            {
                { "gymAttendanceCurrentId", SelectedGym.Id },
                { "memberHomeGymId", _member.HomeGym.Id},
                { "memberHomeGymName", _member.HomeGym.Name}
            };

            await OnNavigateModalRequest("PgNavigationPage/GymInfoConfigPage", navParams);
        }

        #endregion Commands

        #region Event Subscriptions/Fields

        private Task HandleGymAttendanceConfigUpdated(GymAttendanceConfigData arg) => RefreshGymData();

        #endregion Event Subscriptions/Fields

        #region Private Methods

        private Gym _selectedGym;

        private Task RefreshGymData()
        {
            // Runs on a thread-pool thread, and the member fetch completes before the gym lookup
            // starts. SelectedGym's PropertyChanged is therefore raised from that thread, not the
            // UI thread.
            return Task.Run(async () =>
            {
                _member = await _memberClient.GetMemberDetailsAsync();
                SelectedGym = await _gymInfoService.GetCurrentGymOfInterest();
            });
        }

        #endregion Private Methods
    }
}
