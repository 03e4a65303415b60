/*
 * Backs the session summary page. On navigation it takes the summaries passed under
 * sessionSummaries and exposes them for the weekly list. It also derives chart data from them
 * through the session summary helper. Both properties raise change notifications through
 * SetProperty, so bound views refresh when they are set.
 */
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Helpers.Sessions;
using QuaveRa.App.Member.Shared.Models.Sessions;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary
{
    public class SessionSummaryPageViewModel : ViewModelBase
    {
        private readonly ISessionSummaryHelper _sessionSummaryHelper;
        private SessionSummaries _weeklySummaries;
        private SessionSummaryChart _chartSummaries;

        public SessionSummaries WeeklySummaries
        {
            get => _weeklySummaries;
            set => SetProperty(ref _weeklySummaries, value);
        }

        public SessionSummaryChart ChartSummaries
        {
            get => _chartSummaries;
            set => SetProperty(ref _chartSummaries, value);
        }

        public SessionSummaryPageViewModel(IViewModelBaseServices baseViewModelServices,
                                            ISessionSummaryHelper sessionSummaryHelper)
            : base(baseViewModelServices)
        {
            // The back command and the hardware back button share one handler, so both leave the
            // page the same way.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
            _sessionSummaryHelper = sessionSummaryHelper;
        }

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // Without that parameter both properties keep their earlier values, and the base
            // handler still runs.
            if (parameters.TryGetValue("sessionSummaries", out SessionSummaries sessionSummaries))
            {
                WeeklySummaries = sessionSummaries;
                ChartSummaries = _sessionSummaryHelper.GenerateChartData(sessionSummaries);
            }

            return base.OnNavigatedToAsync(parameters);
        }
    }
}
