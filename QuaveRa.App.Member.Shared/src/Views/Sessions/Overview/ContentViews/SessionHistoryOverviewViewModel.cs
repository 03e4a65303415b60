/*
 * Builds a session history preview from the "sessions" navigation parameter. With more than three
 * sessions, two become tiles, the third becomes the blurred session and a command to open the full
 * history page is created. With three or fewer, all are shown as given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Overview.ContentViews
{
    public class SessionHistoryOverviewViewModel : ViewModelBase
    {
        private readonly int _maxTilesToShow = 3;

        public ICommand ViewAllHistoryCommand { get; private set; }

        public List<Session> Sessions { get; private set; }

        public Session BlurredSession { get; private set; }

        public SessionHistoryOverviewViewModel(IViewModelBaseServices viewModelBaseServices) : base(
            viewModelBaseServices)
        {
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Cleared so the command stays null unless the branch below assigns it.
            ViewAllHistoryCommand = null;

            // If the parameter is absent, Sessions and BlurredSession keep their earlier values.
            if (parameters.TryGetValue("sessions", out List<Session> sessions))
            {
                if (sessions.Count > _maxTilesToShow)
                {
                    // With five sessions, this takes the first three; the next line keeps two of
                    // them as tiles and the third becomes BlurredSession.
                    var takenSessions = sessions.Take(_maxTilesToShow).ToList();
                    Sessions = takenSessions.Take(_maxTilesToShow - 1).ToList();
                    BlurredSession = takenSessions.Last();
                    ViewAllHistoryCommand = HandledByPrismAsync(ViewAllHistoryAsync);
                }
                else
                {
                    // The list is kept as given, and no session is blurred.
                    Sessions = sessions;
                }
            }

            return base.OnInitializeAsync(parameters);
        }

        /// <summary>
        /// Navigates to full screen training history
        /// </summary>
        private async Task ViewAllHistoryAsync() => await OnNavigateRequest("SessionsHistoryPage", (NavigationParameters)null);
    }
}
