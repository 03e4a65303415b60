/*
 * Backs the training tab with a favourites command and a page-view event. The favourites switch is
 * read from two feature flags once, at construction. The command opens a modal favourites page and
 * cannot run again while a previous open is still pending, because it is tied to IsBusy.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Navigation.NavigationParameters;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.WellKnown;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Views.Training
{
	[ResourceClass(Category = "TrainingPlansTabPageText")]
    public class TrainingTabPageViewModel : TabViewModel
    {
		#region Fields

		ICommand _favouritesCommand;
		bool _isFavouritesEnabled;
		string _pageTitle;

		#endregion

		#region Properties / Commands

		public ICommand FavouritesCommand
		{
			get => _favouritesCommand;
			private set
			{
				// Skipping equal values avoids raising a change notification when nothing changed.
				if (Equals(_favouritesCommand, value))
					return;

				_favouritesCommand = value;
				OnPropertyChanged(nameof(FavouritesCommand));
			}
		}

		public bool IsFavouritesEnabled
		{
			get => _isFavouritesEnabled;
			private set
			{
				if (_isFavouritesEnabled == value)
					return;

				_isFavouritesEnabled = value;
				OnPropertyChanged(nameof(IsFavouritesEnabled));
			}
		}

		[ResourceString] public override string PageTitle { get => _pageTitle; set { if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return; _pageTitle = value; OnPropertyChanged(nameof(PageTitle)); } }

		#endregion

		#region Constructor

		public TrainingTabPageViewModel(
			IViewModelBaseServices baseViewModelServices,
			ISessionCache sessionCache) : base(baseViewModelServices)
		{
			// Evaluated only here, so a later change to either switch is not picked up by this
			// instance.
			IsFavouritesEnabled = FeatureSwitchProvider.Training.IndividualWorkouts.EnableFavourites || FeatureSwitchProvider.Training.DigitalClasses.EnableFavourites;
			// ObservesProperty re-checks the can-execute condition whenever IsBusy changes, so the
			// command reports it cannot execute while IsBusy is true.
			FavouritesCommand = HandledByPrismAsync(() => FavouritesAsync(), () => !IsBusy).ObservesProperty(() => IsBusy);
		}

		#endregion

		#region Local Methods

		async Task FavouritesAsync()
		{
			IsBusy = true;
			// The finally clears IsBusy even if navigation throws; without it the command would
			// stay unable to execute.
			try { await OnNavigateModalRequest("FavouritesPage"); }
			finally { IsBusy = false; }
		}
		
		#endregion

		#region Navigation / LifeCycle

		public override Task OnNavigatedToAsync(INavigationParameters parameters)
		{
			// Posted on every arrival at the tab, before the base navigation handling runs.
			UserEventService.PostEvent(WellKnownUserEvents.AppTrainingViewed);

			return base.OnNavigatedToAsync(parameters);
		}

		#endregion
	}
}
