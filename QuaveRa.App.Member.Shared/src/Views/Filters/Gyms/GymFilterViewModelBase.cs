using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.UI;

namespace QuaveRa.App.Member.Shared.Views.Filters.Gyms
{
    /// <summary>
    /// Base of the pages that show the grouped gym list with a search bar (GymFilterView). AllGyms
    /// holds every gym grouped as home gym and all gyms; Gyms is what the list shows, either
    /// AllGyms or the result of the current search. Subclasses set SelectGymCommand.
    /// </summary>
    public abstract class GymFilterViewModelBase : ViewModelBase
    {
        private const string TextCategory = "FilterMainMenuViewText";
        private const int SearchDelayMilliseconds = 300;

        private readonly IGymInfoService _gymInfoService;
        private readonly IDelayService _delayService;
        private CancellationTokenSource _searchCancellation;

        private ObservableCollection<GymFilterGroupModel> _gyms;
        private ObservableCollection<GymFilterGroupModel> _allGyms;
        private string _searchText;
        private ICommand _selectGymCommand;

        protected GymFilterViewModelBase(IViewModelBaseServices baseViewModelServices, IGymInfoService gymInfoService, IDelayService delayService)
            : base(baseViewModelServices)
        {
            _gymInfoService = gymInfoService;
            _delayService = delayService;
            SearchGymsCommand = this.HandledByPrismAsync<string>(SearchGymsAsync);
        }

        // Public set: GymFilterView.ItemsSource binds two-way, and a compiled binding calls the setter.
        public ObservableCollection<GymFilterGroupModel> Gyms
        {
            get => _gyms;
            set
            {
                if (Equals(_gyms, value)) return;
                _gyms = value;
                OnPropertyChanged(nameof(Gyms));
            }
        }

        public ObservableCollection<GymFilterGroupModel> AllGyms
        {
            get => _allGyms;
            protected set
            {
                if (Equals(_allGyms, value)) return;
                _allGyms = value;
                OnPropertyChanged(nameof(AllGyms));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (string.Equals(_searchText, value, StringComparison.Ordinal)) return;
                _searchText = value;
                OnPropertyChanged(nameof(SearchText));
            }
        }

        public ICommand SearchGymsCommand { get; }

        public ICommand SelectGymCommand
        {
            get => _selectGymCommand;
            set
            {
                if (Equals(_selectGymCommand, value)) return;
                _selectGymCommand = value;
                OnPropertyChanged(nameof(SelectGymCommand));
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            AllGyms = await _gymInfoService.GetAllGroupedGyms(
                TranslationService.GetTranslation("HomeGymGroupTitle", TextCategory, ignoreError: true),
                TranslationService.GetTranslation("AllGymsGroupTitle", TextCategory, ignoreError: true));
            Gyms = AllGyms;
        }

        /// <summary>
        /// Toggles the tapped gym. The gym is looked up in AllGyms, so a pick from a search result
        /// marks the instance the full list holds.
        /// </summary>
        protected void UpdateSelectedGym(GymFilterItemModel selection)
        {
            if (selection == null) return;

            var gym = _gymInfoService.GetGroupedGymById(AllGyms, selection.Id) ?? selection;
            gym.IsSelected = !gym.IsSelected;
            if (!ReferenceEquals(gym, selection))
            {
                selection.IsSelected = gym.IsSelected;
            }
        }

        /// <summary>
        /// Each keystroke restarts a short delay; only the last text typed is searched. Empty
        /// text shows the full list again.
        /// </summary>
        private async Task SearchGymsAsync(string text)
        {
            _searchCancellation?.Cancel();
            var cancellation = new CancellationTokenSource();
            _searchCancellation = cancellation;

            try
            {
                await _delayService.Delay(SearchDelayMilliseconds, cancellation.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            if (cancellation.IsCancellationRequested) return;

            SearchText = text;
            Gyms = string.IsNullOrWhiteSpace(text) ? AllGyms : _gymInfoService.SearchByGymName(AllGyms, text);
        }
    }
}
