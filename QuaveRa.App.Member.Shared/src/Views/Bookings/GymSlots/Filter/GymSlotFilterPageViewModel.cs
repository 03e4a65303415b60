/*
 * View model for a filter page where the member picks gyms for gym slot bookings. On
 * initialization it loads the saved gym slot filter, or a default one, and marks the matching gyms
 * in the grouped gym list as selected. Selection changes go to the base class. Confirm writes the
 * selected gyms back into the filter, saves it and navigates back. Reset restores the filter's
 * defaults, saves it and navigates back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Commands;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Views.Filters.Gyms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter
{
    [ResourceClass(Category = "GymSlotFilterPageText")]
    public class GymSlotFilterPageViewModel : GymFilterViewModelBase
    {
        private readonly IGymInfoService _gymInfoService;
        private readonly IGymSlotsFilterService _gymSlotsFilterService;
        /// <summary>
        /// Set in OnInitializeAsync. Confirm and reset change and save this same instance, so they
        /// depend on initialization having run first.
        /// </summary>
        private SavedActivitySearchFilter _filter;

        [ResourceString] public override string PageTitle { get; set; }

        public ICommand ConfirmCommand { get; set; }

        public ICommand ResetFiltersCommand { get; set; }

        public GymSlotFilterPageViewModel(
            IGymSlotsFilterService gymSlotsFilterService,
            IViewModelBaseServices baseViewModelServices,
            IGymInfoService gymInfoService,
            IDelayService delayService)
            : base(baseViewModelServices, gymInfoService, delayService)
        {
            _gymSlotsFilterService = gymSlotsFilterService;
            _gymInfoService = gymInfoService;
            SelectGymCommand = this.HandledByPrism<GymFilterItemModel>(SelectionChanged);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The hardware back button runs the same close as CloseCommand, so leaving this way
            // saves nothing.
            OnHardwareBackButton = CloseCommand;
            ConfirmCommand = HandledByPrismAsync(ConfirmAsync);
            ResetFiltersCommand = HandledByPrismAsync(ResetFiltersAsync);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            _filter = await _gymSlotsFilterService.GetOrCreateDefaultAsync();

            foreach (var filterOption in _filter.Filter.Gyms)
            {
                var gym = _gymInfoService.GetGroupedGymById(Gyms, filterOption.Id);

                // Saved gyms missing from the current grouped list are skipped. They stay
                // unselected and drop out of the filter on the next confirm.
                if (gym is not null)
                {
                    gym.IsSelected = true;
                }
            }
        }

        private async Task ConfirmAsync()
        {
            // Gyms is grouped, so SelectMany flattens the groups first. For example, groups of 3
            // and 2 gyms with 2 selected give 2 options, which replace the old list entirely.
            var updatedFilterOptions = Gyms.SelectMany(s => s).Where(gym => gym.IsSelected).ToList()
                .ConvertAll(gym => new FilterOption { Id = gym.Id, Name = gym.Name });

            _filter.Filter.Gyms = updatedFilterOptions;

            await _gymSlotsFilterService.SaveFilterAsync(_filter, false);

            await OnNavigateBackRequest(null);
        }

        private async Task ResetFiltersAsync()
        {
            // The reset changes _filter, which is then saved before navigating back.
            await _gymSlotsFilterService.ResetToDefaultAsync(_filter);

            await _gymSlotsFilterService.SaveFilterAsync(_filter, false);

            await OnNavigateBackRequest(null);
        }

        private void SelectionChanged(GymFilterItemModel selection)
        {
            UpdateSelectedGym(selection);
        }
    }
}
