/*
 * Backs a sessions overview content view. On initialization it starts the streak tile's own
 * initialization without waiting for it, and turns the "sessions" navigation parameter into weekly
 * summaries grouped by month and year. The first week of the first group is shown as this week's
 * summary. Two feature switches decide which summary tiles are visible. Tapping a tile that
 * carries a type opens the summary page with all grouped summaries and that type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using Prism.Services;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Tiles;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Helpers.Sessions;
using QuaveRa.App.Member.Shared.Models.Sessions;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Overview.ContentViews
{
    public class SessionSummaryViewModel : ViewModelBase
    {
        private readonly ISessionSummaryHelper _sessionSummaryHelper;
        /// <summary>
        /// Stays null until initialization finds a "sessions" parameter.
        /// </summary>
        private IList<GroupedWeeklySessionSummaryByMonthAndYear> _allSummaries;

        public WeeklySessionSummary ThisWeeksSummary { get; private set; }
        public bool IsTrainingTileVisible { get; private set; }
        public bool IsGymActivitiesTileVisible { get; private set; }

        public ICommand SummaryTileTappedCommand { get; set; }
        public StreakTileViewModel StreakTileViewModel { get; }

        public SessionSummaryViewModel(ISessionSummaryHelper sessionSummaryHelper,
                                       StreakTileViewModel streakTileViewModel,
                                       IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            StreakTileViewModel = streakTileViewModel;

            _sessionSummaryHelper = sessionSummaryHelper;

            // The nullable int parameter lets taps that carry no type reach the handler and be
            // ignored there.
            SummaryTileTappedCommand = this.HandledByPrismAsync<int?>(SummaryTileTappedAsync);
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Fire and forget as we don't need to await this call on page load
            FireAndForgetStatusHelper.Run(StreakTileViewModel.OnInitializeAsync(null));

            // Matches only when the stored value is a List of Session; otherwise the summaries
            // keep their earlier values, which are null on first initialization.
            if (parameters.TryGetValue("sessions",
                                       out List<AppModels.GymSessions.Session> sessions))
            {
                _allSummaries = _sessionSummaryHelper.CalculateWeeklySessionSummaries(sessions);

                // Yields null when there are no groups or the first group is empty.
                ThisWeeksSummary = _allSummaries.FirstOrDefault()?
                                                .FirstOrDefault();
            }

            IsTrainingTileVisible = FeatureSwitchProvider.Training.ShowActivitySummaryTile;
            IsGymActivitiesTileVisible = FeatureSwitchProvider.Bookings.ShowActivitySummaryTile;

            return Task.CompletedTask;
        }

        private async Task SummaryTileTappedAsync(int? type)
        {
            // A null type does nothing.
            if (type != null)
            {
                // The int is cast straight to SessionSummaryType without a range check, so 1
                // becomes the member whose value is 1.
                await OnNavigateRequest("SessionSummaryPage",
                                        new NavigationParameters
                                        {
                                            {
                                                "sessionSummaries", 
                                                new SessionSummaries(_allSummaries)
                                                {
                                                    Type = (SessionSummaryType)type.Value,
                                                }
                                            },
                                        });
            }
        }
    }
}
