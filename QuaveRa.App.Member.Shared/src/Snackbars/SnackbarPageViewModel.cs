/*
 * View model for the snackbar popup. OnInitializeAsync reads a Snackbar from the navigation
 * parameters, stores it for binding, and starts an expiry timer that closes the popup through
 * CloseAsync. Leaving the page disposes that timer. When the page is left by back navigation,
 * OnNavigatedFromAsync also sets AutoBack to true. The hardware back button goes through
 * NavigateBackAsync with AutoBack true, while expiry closes with AutoBack false.
 */
using Prism.Navigation;

using QuaveRa.App.Member.Shared.Snackbars.Models;
using QuaveRa.App.Member.Shared.Views;

using System.Threading.Tasks;
using System.Timers;

using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Snackbars
{
	public class SnackbarPageViewModel : ViewModelBase
    {
		/// <summary>
		/// Display time in milliseconds; the animation duration is added to it when the timer is
		/// built.
		/// </summary>
		private static readonly int _snackbarDuration = 3000;

		public SnackbarPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
			OnHardwareBackButton = HandledByPrismAsync(NavigateBackAsync);
			AnimationDuration = 300;
        }

        private Snackbar _snackbar;

        public Snackbar Snackbar
        {
            get => _snackbar;
            private set
            {
                if (Equals(_snackbar, value))
                    return;

                _snackbar = value;
                OnPropertyChanged();
            }
        }

        private Timer _expiryTimer;

		public uint AnimationDuration = 300;

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // A missing parameter, a null snackbar or blank text each close the popup at once and
            // return before any timer is created.
            if (parameters.TryGetValue(nameof(Snackbar), out Snackbar snackbar))
            {
                if (snackbar == null)
                {
					HandledByPrismAsync(DefaultCloseAsync).Execute();
					return Task.CompletedTask;
                }

                if (string.IsNullOrWhiteSpace(snackbar.Text))
                {
					HandledByPrismAsync(DefaultCloseAsync).Execute();
					return Task.CompletedTask;
                }

                Snackbar = snackbar;
            }
            else
            {
				HandledByPrismAsync(DefaultCloseAsync).Execute();
				return Task.CompletedTask;
            }

            //Start the snackbar popup expiry timer
            _expiryTimer = new Timer
            {
				//Factor in how long until it animates out, so that it doesn't disappear before it animates out.
                Interval = _snackbarDuration + AnimationDuration
			};

            // With the defaults the interval is 3000 + 300 = 3300 ms. System.Timers.Timer repeats
            // unless AutoReset is false, so the handler disposes it after the first close.
            _expiryTimer.Elapsed += (sender, e) =>
            {
				HandledByPrismAsync(CloseAsync).Execute();
				_expiryTimer.Dispose();
            };

            _expiryTimer.Start();

			return base.OnInitializeAsync(parameters);
        }

        public override Task OnNavigatedFromAsync(INavigationParameters parameters)
        {
            // Stops a pending expiry when the page is left before the timer fires, such as through
            // the back button.
            _expiryTimer?.Dispose();

			//When backbutton is pressed, we'll want this push future navigation operations back after the snackbar dismisses.
            if (parameters?.GetNavigationMode() is Prism.Navigation.NavigationMode.Back)
            {
                // A value already supplied for AutoBack is kept rather than overwritten.
                if(!parameters.ContainsKey(NavigationMetadata.AutoBack))
                    parameters.Add(NavigationMetadata.AutoBack, true);
            }

			return base.OnNavigatedFromAsync(parameters);
        }

        private Task NavigateBackAsync()
        {
			// Hardware back passes AutoBack true, unlike the timer-driven close.
			var param = new NavigationParameters { { NavigationMetadata.AutoBack, true } };
			return NavigationHelper.OnNavigateBackRequest(param);
		}

		private Task CloseAsync()
		{
			// Expiry closes with AutoBack false.
			var param = new NavigationParameters { { NavigationMetadata.AutoBack, false } };
			return NavigationHelper.OnNavigateBackRequest(param);
		}
	}
}
