/*
 * Drives the sessions overview tab. Navigating to it posts a viewed event and starts a refresh
 * without awaiting it, and the same refresh is exposed as a command. A refresh fetches the
 * sessions for the history week range once. It then passes that one list, under the key
 * "sessions", to two child view models, which initialize concurrently. NoDataAvailable is raised
 * only when the service returns null, and IsBusy stays true from the start of a refresh until its
 * finally block runs.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Services.Sessions;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Views.Sessions.Overview.ContentViews;
using QuaveRa.App.Member.Shared.WellKnown;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Overview
{
    public class SessionsOverviewSubTabViewModel : SubTabViewModel
    {
        private readonly IWorkoutSessionService _workoutSessionService;

        /// <summary>
        /// Reset to false at the start of every refresh and set true only when the fetch returns
        /// null, so an empty list still counts as data.
        /// </summary>
        private bool _noDataAvailable;
        private SessionSummaryViewModel _sessionSummaryViewModel;
        private SessionHistoryOverviewViewModel _sessionHistoryOverviewViewModel;
        private ICommand _refreshCommand;

        public bool NoDataAvailable
        {
            get => _noDataAvailable;
            set
            {
                // Bindings are notified only on an actual change, so repeated refreshes with the
                // same outcome raise no events.
                if (_noDataAvailable == value) return;
                _noDataAvailable = value;
                OnPropertyChanged();
            }
        }
        
        public SessionSummaryViewModel SessionSummaryViewModel
        {
            get => _sessionSummaryViewModel;
            set
            {
                if (Equals(_sessionSummaryViewModel, value)) return;
                _sessionSummaryViewModel = value;
                OnPropertyChanged();
            }
        }
        
        public SessionHistoryOverviewViewModel SessionHistoryOverviewViewModel
        {
            get => _sessionHistoryOverviewViewModel;
            set
            {
                if (Equals(_sessionHistoryOverviewViewModel, value)) return;
                _sessionHistoryOverviewViewModel = value;
                OnPropertyChanged();
            }
        }
        
        public ICommand RefreshCommand
        {
            get => _refreshCommand;
            set
            {
                if (Equals(_refreshCommand, value)) return;
                _refreshCommand = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// The child view models are injected once and kept, so each refresh re-initializes the
        /// same instances instead of replacing them.
        /// </summary>
        public SessionsOverviewSubTabViewModel(IWorkoutSessionService workoutSessionService,
            SessionSummaryViewModel summaryVm,
            SessionHistoryOverviewViewModel historyOverviewVm,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _workoutSessionService = workoutSessionService;
            SessionSummaryViewModel = summaryVm;
            SessionHistoryOverviewViewModel = historyOverviewVm;
            
            // The command runs the same refresh as navigation, so both paths reset NoDataAvailable
            // and toggle IsBusy in the same way.
            RefreshCommand = HandledByPrismAsync(RefreshDataAsync);
        }
        
        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            UserEventService.PostEvent(WellKnownUserEvents.AppSessionOverviewViewed, (UserEventProperties)null);
            
            // Not awaited, so navigation finishes without waiting for the fetch.
            FireAndForgetStatusHelper.Run(RefreshDataAsync());

            return base.OnNavigatedToAsync(parameters);
        }
        
        private Task RefreshDataAsync()
        {
            // Cleared before fetching so a previous null result does not leave the no-data state
            // showing.
            NoDataAvailable = false;
            
            // Set before the work is queued, so the busy state is visible at once.
            IsBusy = true;

            return ExecuteAsNewTaskAsync(async () =>
            {
                try
                {
                    IList<Session> sessions = await _workoutSessionService.GetAllSessionsDuringHistoryWeekRange();
                    
                    // On null the children are not re-initialized and keep whatever they showed
                    // before.
                    if (sessions == null)
                    {
                        NoDataAvailable = true;
                        return;
                    }
                    
                    // Both child tasks are started before either is awaited, so they run
                    // concurrently on the same list instance.
                    Task sessionSummaryTask = SessionSummaryViewModel.OnInitializeAsync(new NavigationParameters
                    {
                        {"sessions", sessions}
                    });
                    
                    Task sessionHistoryTask = SessionHistoryOverviewViewModel.OnInitializeAsync(new NavigationParameters
                    {
                        {"sessions", sessions}
                    });

                    await FireAndForgetStatusHelper.WhenAll(sessionSummaryTask, sessionHistoryTask);
                }
                finally
                {
                    // IsBusy is cleared even when the fetch or a child initialization throws.
                    IsBusy = false;
                }
            });
        }
    }
}
