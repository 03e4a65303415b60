/*
 * Dashboard tile view model that shows a summary of the current month's workout sessions, with a
 * title naming the current month. Data is refreshed when the tile loads and whenever a
 * RefreshTileEvent arrives. Both paths go through the same method, which does the work only while
 * the tile is active. Tapping the tile opens the sessions page on its history tab.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.Sessions;
using QuaveRa.App.Member.Shared.Models.Sessions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Dates;
using QuaveRa.App.Member.Shared.Services.Sessions;
using QuaveRa.App.Member.Shared.Tiles;
using QuaveRa.App.Member.Shared.ViewModels;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymActivity
{
    [ResourceClass(Category = "GymActivityTileText")]
    public class GymActivityTileViewModel : TileViewModelBase
    {
        private readonly IWorkoutSessionService _workoutSessionService;
        private readonly ISessionSummaryHelper _sessionSummaryHelper;
        private readonly IDateFormatter _dateFormatter;
        private readonly INodaDateProvider _nodaDateProvider;

        private SessionSummary _summary;

        public SessionSummary Summary
        {
            get => _summary;
            private set => SetProperty(ref _summary, value);
        }

        /// <summary>
        /// Both flags come from feature switches read once in the constructor, so they stay fixed
        /// for this instance.
        /// </summary>
        public bool IsGymActivitiesVisible { get; }
        public bool IsTrainingWorkoutsVisible { get; }

        public GymActivityTileViewModel(IViewModelBaseServices baseViewModelServices, IWorkoutSessionService workoutSessionService, ISessionSummaryHelper sessionSummaryHelper, IDateFormatter dateFormatter, INodaDateProvider nodaDateProvider) : base(baseViewModelServices)
        {
            _workoutSessionService = workoutSessionService;
            _sessionSummaryHelper = sessionSummaryHelper;
            _dateFormatter = dateFormatter;
            _nodaDateProvider = nodaDateProvider;

            IsGymActivitiesVisible = FeatureSwitchProvider.Bookings.ShowSummaryOnActivityTile;
            IsTrainingWorkoutsVisible = FeatureSwitchProvider.Training.ShowSummaryOnActivityTile;

            // Events reuse the load path, so the IsActive check also applies to event-driven
            // refreshes.
            SubscribeToEvent<RefreshTileEvent>(RefreshActivityDataAsync);
        }

        protected override Task OnLoadDataAsync()
        {
            // The refresh is not awaited, so loading finishes at once and the refresh continues in
            // the background.
            FireAndForgetStatusHelper.Run(RefreshActivityDataAsync());

            return Task.CompletedTask;
        }

        internal override async Task TileTappedAsync(object isAutoNavigate)
        {
            await OnNavigateRequest("SessionsTabPage", new NavigationParameters
            {
                {"Tab", "HISTORY"}
            });
        }

        private Task RefreshActivityDataAsync()
        {
            // While the tile is inactive, a completed task is returned, so refresh requests
            // arriving then are dropped rather than queued.
            return IsActive ? ExecuteBackgroundWorkAsync(RefreshActivityData) : Task.CompletedTask;
        }

        private async Task RefreshActivityData()
        {
            IList<Session> sessions = await _workoutSessionService.GetAllSessionsDuringHistoryWeekRange();

            // A null result keeps the previous Summary, but the title below is still updated.
            if (sessions != null)
            {
                Summary = _sessionSummaryHelper.CalculateCurrentMonthSessionSummaries(sessions);
            }

            // Today's month and year are formatted with the "LongMonthB" key, then passed as the
            // argument to the translated title.
            string month = _dateFormatter.FormatFromKey("LongMonthB", _nodaDateProvider.Today.MonthAndYearOfDate());

            PageTitle = TranslationService.GetTranslation("Title", "GymActivityTileText", month);
        }
    }
}
