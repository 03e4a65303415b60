/*
 * View model for a page showing past workout sessions grouped by month and year. When navigation
 * initializes it, it loads those sessions from the workout session service and exposes them
 * through Sessions. The info command opens an FAQ page modally, and back navigation, including the
 * hardware back button, uses the base default behavior.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Controls.Shell;
using QuaveRa.App.Member.Shared.Models.Sessions;
using QuaveRa.App.Member.Shared.Services.Sessions;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views.Sessions.FAQs;

namespace QuaveRa.App.Member.Shared.Views.Sessions.History
{
    [ResourceClass(Category = "SessionsHistoryPageText")]
    public class SessionsHistoryPageViewModel : ViewModelBase
    {
        private readonly IWorkoutSessionService _workoutSessionService;

        private string _pageTitle;

        private IList<GroupedSessionsByMonthAndYear> _sessions;

        private ICommand _infoCommand;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // An unchanged title skips the change notification, so bindings are not refreshed
                // for nothing.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged(PropertyChangedArgs.PageTitle);
            }
        }

        public IList<GroupedSessionsByMonthAndYear> Sessions
        {
            get => _sessions;
            set
            {
                // The same list instance raises no notification, and changes made inside the list
                // are not reported here either.
                if (Equals(Sessions, value)) return;
                _sessions = value;
                OnPropertyChanged(PropertyChangedArgs.Sessions);
            }
        }

        public ICommand InfoCommand
        {
            get => _infoCommand;
            set
            {
                if (Equals(_infoCommand, value)) return;
                _infoCommand = value;
                OnPropertyChanged(PropertyChangedArgs.InfoCommand);
            }
        }

        public SessionsHistoryPageViewModel(IWorkoutSessionService workoutSessionService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _workoutSessionService = workoutSessionService;

            InfoCommand = HandledByPrismAsync(InfoAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware button shares the BackCommand instance, so both back paths behave the
            // same.
            OnHardwareBackButton = BackCommand;
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Sessions stays at its previous value, null at first, until the service call
            // completes.
            Sessions = await _workoutSessionService.GetAllSessionsDuringHistoryWeekRangeGroupedByMonth();
        }

        private Task InfoAsync()
        {
            // nameof ties the navigation key to the FAQ page type, so renaming that type keeps the
            // key in step.
            return OnNavigateModalRequest(nameof(SessionsHistoryFAQPage));
        }
    }
}
