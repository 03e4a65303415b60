/*
 * Drives the page that lists favourite and recent saved activity searches. On initialise it loads
 * both lists from the favourite and recent filter services. Afterwards each list is replaced
 * whenever FavoriteFiltersUpdatedEvent or RecentFiltersUpdatedEvent brings a new list. The
 * commands only call the services, dialogs and navigation and never edit the collections, so the
 * displayed lists change through those events. Choosing a filter navigates back to the classes tab
 * with that filter attached.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Navigation.Interfaces.Route;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites
{
    [ResourceClass(Category = "ClassSearchFavouritesPageText")]
    public class ActivitySearchFavouritesPageViewModel : ViewModelBase
    {
        readonly IFavoriteFilterService _favoriteFilterService;
        readonly IRecentSavedFilterService _recentFilterService;

        string _pageTitle;
        DelegateCommand<SavedActivitySearchFilter> _navigateToClassSearchCommand;
        DelegateCommand<SavedActivitySearchFilter> _removeFavoriteSearchCommand;
        DelegateCommand<SavedActivitySearchFilter> _saveRecentSearchAsFavouriteCommand;
        DelegateCommand _clearRecentSearchesCommand;
        ObservableCollection<SavedActivitySearchFilter> _favoriteFilters;
        ObservableCollection<SavedActivitySearchFilter> _recentFilters;

        /// <summary>
        /// The four remove-favourite texts are passed, in title, message, yes, no order, to the
        /// confirmation dialog in RemoveFavoriteSearch.
        /// </summary>
        [ResourceString]
        private readonly string _removeFavouriteDialogMessage = null;
        [ResourceString]
        private readonly string _removeFavouriteDialogTitle = null;
        [ResourceString]
        private readonly string _removeFavouriteDialogYesButton = null;
        [ResourceString]
        private readonly string _removeFavouriteDialogNoButton = null;
        /// <summary>
        /// Toast text shown by ClearRecentSearches once clearing finishes.
        /// </summary>
        [ResourceString]
        private readonly string _recentSearchRemovedToastMessage = null;

        
        // ---- PROPERTIES ----
        #region PageTitle

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // The static string.Equals accepts nulls, so assigning the same text, or null over
                // null, raises no change notification.
                if (string.Equals(_pageTitle, value))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region NavigateToClassSearchCommand

        public DelegateCommand<SavedActivitySearchFilter> NavigateToClassSearchCommand
        {
            get => _navigateToClassSearchCommand;
            set
            {
                // The command setters compare with object.Equals, so assigning the instance
                // already held raises no notification.
                if (Equals(NavigateToClassSearchCommand, value))
                {
                    return;
                }

                _navigateToClassSearchCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region RemoveFavouriteSearchCommand

        public DelegateCommand<SavedActivitySearchFilter> RemoveFavoriteSearchCommand
        {
            get => _removeFavoriteSearchCommand;
            set
            {
                if (Equals(RemoveFavoriteSearchCommand, value))
                {
                    return;
                }

                _removeFavoriteSearchCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region SaveRecentSearchAsFavouriteCommand

        public DelegateCommand<SavedActivitySearchFilter> SaveRecentSearchAsFavouriteCommand
        {
            get => _saveRecentSearchAsFavouriteCommand;
            set
            {
                if (Equals(SaveRecentSearchAsFavouriteCommand, value))
                {
                    return;
                }

                _saveRecentSearchAsFavouriteCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region ClearRecentSearchesCommand

        public DelegateCommand ClearRecentSearchesCommand
        {
            get => _clearRecentSearchesCommand;
            set
            {
                if (Equals(_clearRecentSearchesCommand, value))
                {
                    return;
                }

                _clearRecentSearchesCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Filters

        public ObservableCollection<SavedActivitySearchFilter> FavoriteFilters
        {
            get => _favoriteFilters;
            set
            {
                // The collection setters also use object.Equals, which here compares references. A
                // new collection holding the same items therefore still raises a change, which is
                // what lets the event handlers and ResetFilters refresh the bound lists.
                if (Equals(FavoriteFilters, value))
                {
                    return;
                }

                _favoriteFilters = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<SavedActivitySearchFilter> RecentFilters
        {
            get => _recentFilters;
            set
            {
                if (Equals(RecentFilters, value))
                {
                    return;
                }

                _recentFilters = value;
                OnPropertyChanged();
            }
        }

        #endregion




        public ActivitySearchFavouritesPageViewModel(ViewModelBaseServices viewModelBaseServices,
            IFavoriteFilterService favoriteFilterService, IRecentSavedFilterService recentFilterService) : base(viewModelBaseServices)
        {
            _favoriteFilterService = favoriteFilterService;
            _recentFilterService = recentFilterService;

            // Each command is created once. The typed ones receive the SavedActivitySearchFilter
            // the view passes as the command parameter.
            NavigateToClassSearchCommand = this.HandledByPrismAsync<SavedActivitySearchFilter>(NavigateToClassSearch);
            SaveRecentSearchAsFavouriteCommand = this.HandledByPrismAsync<SavedActivitySearchFilter>(SaveRecentSearchAsFavourite);
            ClearRecentSearchesCommand = HandledByPrismAsync(ClearRecentSearches);
            RemoveFavoriteSearchCommand = this.HandledByPrismAsync<SavedActivitySearchFilter>(RemoveFavoriteSearch);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync); 
            // The hardware back button shares the close command, so back and close behave the
            // same.
            OnHardwareBackButton = CloseCommand;

            // Subscribing in the constructor means lists published through these events replace
            // the bound collections, not just the initial load.
            this.SubscribeToEvent<FavoriteFiltersUpdatedEvent, IList<SavedActivitySearchFilter>>(OnFavoriteFiltersUpdatedEvent);
            this.SubscribeToEvent<RecentFiltersUpdatedEvent, IList<SavedActivitySearchFilter>>(OnRecentFiltersUpdatedEvent);
        }

        public async override Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // Runs after base initialisation. ResetFilters loads both lists through
            // ExecuteTaskAsync.
            await ExecuteTaskAsync(ResetFilters);
        }

        async Task RemoveFavoriteSearch(SavedActivitySearchFilter filter)
        {
            // The service removal runs only inside the yes-button callback; choosing no leaves the
            // favourite untouched. The method awaits the dialog, so the command stays busy until
            // the user answers.
            await PopupDialogService.ConfirmAsync(_removeFavouriteDialogTitle,
                 _removeFavouriteDialogMessage, _removeFavouriteDialogYesButton, 
                async () => await _favoriteFilterService.RemoveFilterAsync(filter), 
                 _removeFavouriteDialogNoButton);
        }
        
        async Task SaveRecentSearchAsFavourite(SavedActivitySearchFilter filterToSave)
        {
            // Only the inner Filter is checked against saved favourites. If it is already saved,
            // no duplicate favourite is written.
            if (!await _favoriteFilterService.IsSavedFilterAsync(filterToSave.Filter))
            {
                await _favoriteFilterService.SaveFilterAsync(filterToSave);
            }

            // The recent entry is removed in both cases. For example, promoting a recent whose
            // filter is already a favourite still makes it disappear from recents.
            await _recentFilterService.RemoveFilterAsync(filterToSave);
        }

        async Task ClearRecentSearches()
        {
            // Clears both temporary and persistent recent filters. The toast follows the await, so
            // it appears only if clearing completes without throwing.
            await _recentFilterService.ClearTempAndPersistentFiltersAsync();
            DialogService.Toast(_recentSearchRemovedToastMessage);
        }

        Task OnRecentFiltersUpdatedEvent(IList<SavedActivitySearchFilter> filters)
        {
            // The bound collection is built from the event's items rather than wrapping the list
            // itself, and a new instance always passes the setter's reference check.
            RecentFilters = new ObservableCollection<SavedActivitySearchFilter>(filters);

            return Task.CompletedTask;
        }

        Task OnFavoriteFiltersUpdatedEvent(IList<SavedActivitySearchFilter> filters)
        {
            FavoriteFilters = new ObservableCollection<SavedActivitySearchFilter>(filters);

            return Task.CompletedTask;
        }

        async Task NavigateToClassSearch(SavedActivitySearchFilter filter)
        {
            // "Tab" selects the classes tab and "LoadFilter" carries the chosen filter. These key
            // strings must match what the receiving page reads.
            var parameters = new NavigationParameters
            {
                {
                    "Tab", 
                    BookingsTabIdProvider.Classes
                },
                { "LoadFilter", filter }
            };

            // The parameters go with a back navigation, so the page this one returns to receives
            // them instead of a new page being opened.
            await OnNavigateBackRequest(parameters);
        }

        async Task ResetFilters()
        {
            // Favourites are loaded and assigned before recents are requested. The two service
            // calls run one after the other, not in parallel.
            FavoriteFilters = new ObservableCollection<SavedActivitySearchFilter>(await _favoriteFilterService.GetAllSavedFiltersAsync());
            RecentFilters = new ObservableCollection<SavedActivitySearchFilter>(await _recentFilterService.GetAllSavedFiltersAsync());
        }
    }
}
