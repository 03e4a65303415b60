using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Assistants
{
    /// <summary>
    /// Wraps backend calls so each one is reported as sent and finished under one tracking id, kept
    /// alive as a background task, and retried through token refresh; maintenance, offline and
    /// cancellation are absorbed here instead of reaching the caller.
    /// </summary>
    public class TrackingAssistant : ITrackingAssistant
    {
        private readonly ITrackingAppCenterService _trackingService;
        private readonly IBackgroundTaskService _backgroundTaskService;
        private readonly ITokenRefreshAssistant _tokenRefreshAssistant;
        private readonly IErrorMessageHelper _errorMessageHelper;
        private readonly IServerMaintenanceHelper _serverMaintenanceHelper;

        /// <summary>
        /// Key into ApisInMaintenanceMode when a MaintenanceException is caught, so it must be set
        /// before Track is called.
        /// </summary>
        public string ApiName { get; set; }

        public TrackingAssistant(
            ITrackingAppCenterService trackingService,
            IBackgroundTaskService backgroundTaskService,
            ITokenRefreshAssistant tokenRefreshAssistant,
            IErrorMessageHelper errorMessageHelper,
            IServerMaintenanceHelper serverMaintenanceHelper)
        {
            _trackingService = trackingService;
            _backgroundTaskService = backgroundTaskService;
            _tokenRefreshAssistant = tokenRefreshAssistant;
            _errorMessageHelper = errorMessageHelper;
            _serverMaintenanceHelper = serverMaintenanceHelper;
        }

        /// <summary>
        /// Tracks the given <paramref name="function"/> and makes calls for tracking analytics as well
        /// as enabling background activity for uploads.
        /// Catches and handles maintenance mode exceptions and API connection errors which will be brought up
        /// to the user.
        /// </summary>
        /// <param name="function">Function that contains API calls / methods which deal with tasks like API calls, loading resources</param>
        /// <param name="trackingKey">The key used for tracking this function, preferably the calling method name</param>
        /// <param name="reportNullIfTaskCancelled">Report null object if the task was cancelled otherwise return base</param>
        /// <typeparam name="T">Type to be expected as a result of the function call</typeparam>
        /// <returns>The result of the function</returns>
        public async Task<T> Track<T>(
            Func<Task<T>> function,
            [CallerMemberName] string trackingKey = null,
            bool reportNullIfTaskCancelled = false)
        {
            // Stays default(T) when a maintenance or connection exception is caught, so callers
            // get null for reference types then.
            var result = default(T);
            var trackingId = Guid.NewGuid();
            object taskId = null;

            try
            {
                // The expiry callback ends the task itself; taskId is read when the callback runs,
                // after the assignment has completed.
                taskId = _backgroundTaskService.BeginTask(() =>
                {
                    _backgroundTaskService.EndTask(taskId);
                });

                _trackingService.TrackDataSending(trackingKey, trackingId);

                result = await _tokenRefreshAssistant.AttemptWithTokenRefreshIfRequired(function);
            }
            catch (MaintenanceException)
            {
                _serverMaintenanceHelper.ApisInMaintenanceMode[ApiName] = true;
                await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("ServerMaintenance");
            }
            catch (ConnectionUnavailableException)
            {
                await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("UnavailableConnection");
            }
            catch (TaskCanceledException)
            {
                // By default a cancelled call yields a fresh T from its parameterless constructor
                // rather than null; T without a public parameterless constructor throws here
                // instead.
                if (!reportNullIfTaskCancelled)
                    result = Activator.CreateInstance<T>();
            }
            finally
            {
                // Runs on every path, including exceptions not caught above, so each
                // TrackDataSending has a matching TrackDataSent with the same id.
                _trackingService.TrackDataSent(trackingKey, trackingId);

                // Null when BeginTask itself threw, so there is no task to end.
                if (taskId != null)
                    _backgroundTaskService.EndTask(taskId);
            }

            return result;
        }

        /// <summary>
        /// Tracks the given <paramref name="function"/> and makes calls for tracking analytics as well
        /// as enabling background activity for uploads.
        /// Catches and handles maintenance mode exceptions and API connection errors which will be brought up
        /// to the user.
        /// </summary>
        /// <param name="function">Function that contains API calls / methods which deal with tasks like API calls, loading resources</param>
        /// <param name="trackingKey">The key used for tracking this function, preferably the calling method name</param>
        public async Task Track(Func<Task> function, [CallerMemberName] string trackingKey = null)
        {
            var trackingId = Guid.NewGuid();
            object taskId = null;

            try
            {
                taskId = _backgroundTaskService.BeginTask(() =>
                {
                    _backgroundTaskService.EndTask(taskId);
                });

                _trackingService.TrackDataSending(trackingKey, trackingId);

                await _tokenRefreshAssistant.AttemptWithTokenRefreshIfRequired(function);
            }
            catch (MaintenanceException)
            {
                _serverMaintenanceHelper.ApisInMaintenanceMode[ApiName] = true;
                await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("ServerMaintenance");
            }
            catch (ConnectionUnavailableException)
            {
                await _errorMessageHelper.ShowToastErrorMessageFromKeyAsync("UnavailableConnection");
            }
            catch (TaskCanceledException)
            {
            }
            finally
            {
                _trackingService.TrackDataSent(trackingKey, trackingId);

                if (taskId != null)
                    _backgroundTaskService.EndTask(taskId);
            }
        }
    }
}
