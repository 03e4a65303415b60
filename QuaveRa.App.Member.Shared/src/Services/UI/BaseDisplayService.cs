/*
 * Base for display services that lets sleep stay disabled only for a limited time.
 * StartSleepDisabledTimer starts a cancellable timer that runs for the configured number of
 * minutes. When the timer fires, SleepTimerTick sets SleepEnabled back to true. The single token
 * source is what ties the start, cancel and tick calls together.
 */
using System;
using System.Threading;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public abstract class BaseDisplayService
    {
        private CancellationTokenSource _cancellationTokenSource;

        private readonly int _maxSleepDisabledMinutes;

        private readonly ITimerService _timerService;

        public abstract bool SleepEnabled { get; set; }

        protected BaseDisplayService(ITimerService timerService, IAppConfiguration appConfiguration)
        {
            _timerService = timerService;
            _maxSleepDisabledMinutes = appConfiguration.MaxSleepDisabledMinutes;
        }

        protected void StartSleepDisabledTimer()
        {
            // Restarting cancels any timer that is still running, so only one countdown is live at
            // a time. For example, with 5 minutes configured, a restart after 3 minutes gives 5
            // more minutes.
            _cancellationTokenSource?.Cancel();

            _cancellationTokenSource = new CancellationTokenSource();

            _timerService.StartCancellableTimer(TimeSpan.FromMinutes(_maxSleepDisabledMinutes), SleepTimerTick, _cancellationTokenSource.Token);
        }

        /// <summary>
        /// Stops the countdown without touching SleepEnabled.
        /// </summary>
        protected void CancelSleepDisabledTimer()
        {
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Turns sleep back on and drops the token source, so a later cancel has nothing to cancel.
        /// </summary>
        private void SleepTimerTick()
        {
            SleepEnabled = true;

            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = null;
            }
        }
    }
}
