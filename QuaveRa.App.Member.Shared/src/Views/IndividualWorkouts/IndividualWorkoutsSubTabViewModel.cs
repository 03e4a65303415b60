/*
 * Loads workout categories for a sub-tab and exposes them for binding, showing nine empty
 * placeholder entries while the service call runs. Initialization starts the load in the
 * background without awaiting it. A connectivity change reloads only when Categories is null and
 * the device is connected. IsLoadingData and IsBusy both gate the select command, which navigates
 * to the workouts page with the chosen category's Id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.Training.Api.Gateway;

using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts
{
    [ResourceClass(Category = "IndividualWorkoutsSubTabView")]
    public class IndividualWorkoutsSubTabViewModel : SubTabViewModel
    {
        /// <summary>
        /// Count of placeholder entries shown while loading; they are null array slots, not real
        /// categories.
        /// </summary>
        private const int DefaultShimmerCategories = 9;

        private readonly IIndividualWorkoutsService _individualWorkoutsService;

        private bool _isInternetAvailable;
        private bool _isLoadingData;
        private ICommand _selectCategoryCommand;
        private IList<FitnessTagData> _categories;

        public bool IsInternetAvailable
        {
            get => _isInternetAvailable;
            private set
            {
                if (_isInternetAvailable == value)
                {
                    return;
                }

                _isInternetAvailable = value;
                OnPropertyChanged();
            }
        }

        public bool IsLoadingData
        {
            get => _isLoadingData;
            set
            {
                if (_isLoadingData == value)
                {
                    return;
                }

                _isLoadingData = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectCategoryCommand
        {
            get => _selectCategoryCommand;
            set
            {
                if (Equals(_selectCategoryCommand, value))
                {
                    return;
                }

                _selectCategoryCommand = value;
                OnPropertyChanged();
            }
        }

        public IList<FitnessTagData> Categories
        {
            get => _categories;
            private set
            {
                if (Equals(Categories, value))
                {
                    return;
                }

                _categories = value;
                OnPropertyChanged();
            }
        }

        public IndividualWorkoutsSubTabViewModel(
            IIndividualWorkoutsService individualWorkoutsService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _individualWorkoutsService = individualWorkoutsService;
            // CanExecute is false while either IsBusy or IsLoadingData is true, and observing both
            // properties re-evaluates it when either changes, so taps during a load or a
            // navigation are ignored.
            SelectCategoryCommand = this.HandledByPrismAsync<FitnessTagData>(SelectCategoryAsync, category => !IsBusy && !IsLoadingData)
                .ObservesProperty(() => IsLoadingData)
                .ObservesProperty(() => IsBusy);
            IsInternetAvailable = true;
            FeatureSwitchValue = FeatureSwitchProvider.Training.IndividualWorkouts.ShowSubTab;
        }

        public override Task OnInitializeAsync(Prism.Navigation.INavigationParameters parameters)
        {
            // The load task is handed to FireAndForgetStatusHelper.Run instead of being awaited,
            // so base initialization continues while categories load.
            FireAndForgetStatusHelper.Run(RefreshDataAsync());
            return base.OnInitializeAsync(parameters);
        }

        private Task RefreshDataAsync()
        {
            // Set on the calling thread before Task.Run so the command is disabled at once, not
            // only after the background work starts.
            IsLoadingData = true;

            return Task.Run(async () =>
            {
                await RefreshDataInternalAsync();
            });
        }

        private async Task RefreshDataInternalAsync()
        {
            IsLoadingData = true;
            IsInternetAvailable = true;

            try
            {
                SetupShimmerData();
                Categories = await _individualWorkoutsService.GetCategoriesAsync();
                // Null categories with no network mark the tab offline; null with the network up
                // leaves IsInternetAvailable true. In both cases Categories stays null, which lets
                // the connectivity handler reload later.
                if (Categories == null && !IsNetworkAvailable)
                {
                    IsInternetAvailable = false;
                }
            }
            catch
            {
                // A failed load drops the placeholders so no null tile stays on screen and a
                // later reconnect can reload.
                Categories = null;
                throw;
            }
            finally
            {
                // Cleared in finally so the command is re-enabled even when the service call
                // throws.
                IsLoadingData = false;
            }
        }

        private void SetupShimmerData()
        {
            // Each call assigns a new nine-slot array, so the setter's Equals check always passes
            // and bindings are notified.
            Categories = new FitnessTagData[DefaultShimmerCategories];
        }

        protected override Task OnNetworkConnectivityChangedAsync(NetworkConnectivityChangedEventArgs args)
        {
            // Example: a load fails, so Categories is null; a later event with IsConnected true
            // reloads. Once categories are non-null, or while placeholders are showing, reconnect
            // events do nothing.
            return (Categories == null) && args.IsConnected ? RefreshDataAsync() : Task.CompletedTask;
        }

        private async Task SelectCategoryAsync(FitnessTagData category)
        {
            // Disables the command for the whole navigation; the finally block resets it even if
            // navigation throws.
            IsBusy = true;

            try
            {
                await OnNavigateRequest("IndividualWorkoutsPage", new Prism.Navigation.NavigationParameters
                {
                    {
                        "Category", category.Id
                    }
                });
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
