/*
 * Lets a member pick one gym from a grouped list in a popup, marking the choice with the item's
 * IsSelected flag and mirroring it in SelectedGym. On navigation, an optional
 * "gymAttendanceCurrentId" parameter preselects a gym, and reset returns to the first item of the
 * first group. Done stores a changed choice as the gym of interest, publishes the chosen id as an
 * event, then closes the modal. Close only closes the modal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Views.Filters.Gyms;
using Prism.Commands;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    [ResourceClass(Category = "GymInfoConfigPageText")]
    public class GymInfoConfigPageViewModel : GymFilterViewModelBase, IPopupViewModel
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IGymInfoService _gymInfoService;

        [ResourceString]
        public override string PageTitle
        {
            get => pageTitle;
            set
            {
                if (string.Equals(pageTitle, value, StringComparison.Ordinal)) return;

                pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }
        /// <summary>
        /// Null when AllGyms, its first group or that group's first item is missing.
        /// </summary>
        public GymFilterItemModel HomeGym => AllGyms?.FirstOrDefault()?.FirstOrDefault();
        public GymFilterItemModel SelectedGym { get => selectedGym; private set { if (Equals(selectedGym, value)) return; selectedGym = value; OnPropertyChanged(nameof(SelectedGym)); } }

        private string pageTitle;
        private GymFilterItemModel selectedGym;

        public ICommand DoneCommand { get; }
        public ICommand ResetGymAttendanceConfig { get; }

        public GymInfoConfigPageViewModel(
            IViewModelBaseServices viewModelBaseServices,
            IMemberSettingsProvider memberSettingsProvider,
            IGymInfoService gymInfoService,
            IDelayService delayService)
            : base(viewModelBaseServices, gymInfoService, delayService)
        {
            _memberSettingsProvider = memberSettingsProvider;
            _gymInfoService = gymInfoService;

            DoneCommand = HandledByPrismAsync(OnDoneAsync);
            // ObservesProperty re-runs CanResetConfig whenever SelectedGym changes, so reset is
            // disabled once the home gym is selected.
            ResetGymAttendanceConfig = HandledByPrismAsync(OnResetGymAttendanceConfig, CanResetConfig).ObservesProperty(() => SelectedGym);
            CloseCommand = HandledByPrismAsync(CloseAsync);
            OnHardwareBackButton = CloseCommand;
            SelectGymCommand = this.HandledByPrism<GymFilterItemModel>(SelectGym);
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // Without this parameter, this method preselects no gym.
            if (parameters.TryGetValue<int>("gymAttendanceCurrentId", out var currentGymId))
            {
                var currentGym = _gymInfoService.GetGroupedGymById(Gyms, currentGymId);
                SelectGym(currentGym);
            }

            IsBusy = false;
        }

        private Task OnResetGymAttendanceConfig()
        {
            SelectGym(HomeGym);
            return Task.CompletedTask;
        }

        private bool CanResetConfig()
        {
            // Reference comparison holds because SelectGym assigns the instance found in AllGyms,
            // the same collection HomeGym reads.
            return !ReferenceEquals(SelectedGym, HomeGym);
        }

        private void SelectGym(GymFilterItemModel selection)
        {
            // Scans every group for the flagged item, skipping null entries.
            var currentGymModel = AllGyms.SelectMany(s => s).FirstOrDefault(x => x?.IsSelected == true);
            // A null selection, or reselecting the current gym, leaves the flags and SelectedGym
            // untouched.
            if (selection == null || selection.Id == currentGymModel?.Id) return;

            if (currentGymModel != null)
                currentGymModel.IsSelected = false;

            // The id is looked up in AllGyms, so the flagged item is the one held in that list
            // even when the selection came from Gyms. If the id is not found there, the old item
            // stays unflagged and SelectedGym keeps its old value.
            var newGymModel = _gymInfoService.GetGroupedGymById(AllGyms, selection.Id);
            if (newGymModel != null)
            {
                newGymModel.IsSelected = true;
                SelectedGym = newGymModel;
            }
        }

        private void PublishGymAttendanceConfigUpdate()
        {
            if (SelectedGym == null)
                return;

            var eventData = new GymAttendanceConfigData
            {
                GymAttendanceCurrentGymId = SelectedGym.Id
            };
            EventAggregator.GetEvent<GymAttendanceConfigUpdatedEvent>().Publish(eventData);
        }

        private async Task OnDoneAsync()
        {
            var memberSettings = await _memberSettingsProvider.GetSettingsAsync();

            // Skips the write when the ids match, for example stored 12 and selected 12. A null
            // settings object counts as a change.
            if (SelectedGym != null && SelectedGym.Id != memberSettings?.GymIdOfInterest)
            {
                await _memberSettingsProvider.UpdateSettingsAsync(s => s.GymIdOfInterest = SelectedGym.Id);
            }

            // Publishes even when the settings were not changed, and does so before the modal
            // closes.
            PublishGymAttendanceConfigUpdate();
            await OnNavigateBackModalRequest();
        }

        private async Task CloseAsync()
        {
            await OnNavigateBackModalRequest();
        }
    }
}
