/*
 * Turns the custom parameters of a received push notification into in-app navigation, cached-data
 * refreshes and foreground broadcasts. The handler key parameter picks the first matching rule
 * from a list built once in the constructor. A rule can supply a fixed page path and an async step
 * that refreshes data for the notification's entity id. GetPathAndPrepareDataAsync returns a web
 * link if one is present. Otherwise it runs the rule's data step unless the push was intercepted
 * and, only when navigation is requested, builds a path from the rule or from the destination path
 * parameter, then appends the entity id as a query parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Prism.Events;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Member.Shared.Rules;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Providers;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public class PushNotificationNavigationService : IPushNotificationNavigationService
    {
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly IPushNotificationCustomParamsProvider _customParamsProvider;
        private readonly IPushNotificationCustomParamNamesProvider _pushNotificationCustomParamNamesProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IErrorHandlerFactory _errorHandler;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        /// <summary>
        /// Rules are tested in list order, and the first one whose CanHandle accepts the handler
        /// key wins.
        /// </summary>
        private readonly List<PushNotificationNavigationRule> _navigationRules;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly INavigationUrlHelper _navigationUrlHelper;
        private readonly IPageRedirectService _pageRedirectService;
        public PushNotificationNavigationService(IPushNotificationCustomParamsProvider customParamsProvider,
            ICachedBookingClient cachedBookingClient,
            IEventAggregator eventAggregator,
            IErrorHandlerFactory errorHandler,
            ITrackingAppCenterService trackingAppCenterService,
            IPushNotificationCustomParamNamesProvider pushNotificationCustomParamNamesProvider,
            IFeatureSwitchProvider featureSwitchProvider,
            INavigationUrlHelper navigationUrlHelper,
            IPageRedirectService pageRedirectService)
        {
            _customParamsProvider = customParamsProvider;
            _cachedBookingClient = cachedBookingClient;
            _eventAggregator = eventAggregator;
            _errorHandler = errorHandler;
            _trackingAppCenterService = trackingAppCenterService;
            _pushNotificationCustomParamNamesProvider = pushNotificationCustomParamNamesProvider;
            _featureSwitchProvider = featureSwitchProvider;
            _pageRedirectService = pageRedirectService;
            _navigationUrlHelper = navigationUrlHelper;
            // Built once per instance; the data-step lambdas read _cachedBookingClient only when
            // they run.
            _navigationRules = GetNavigationRules();
        }

        public async Task PrepareDataAsync()
        {
            PushNotificationNavigationRule matchingRule = GetMatchingRule();
            await PrepareDataInternalAsync(matchingRule);
        }


        public void BroadcastForegroundPushNotification()
        {
            // With no matching rule, the published handler key falls back to None, so subscribers
            // still receive the entity id.
            PushNotificationNavigationRule match = GetMatchingRule();

            var pushNotificationData = new PushNotificationData
            {
                EntityId = NormaliseEntityId(_customParamsProvider.Get(_pushNotificationCustomParamNamesProvider.EntityId)),
                HandlerKey = match?.Key ?? PushNotificationHandlerKeys.None
            };

            _eventAggregator.GetEvent<ForegroundPushNotificationEvent>().Publish(pushNotificationData);
        }

        public async Task<string> GetPathAndPrepareDataAsync()
        {
            // No parameters means there is no notification to act on, so neither data preparation
            // nor navigation happens.
            if (!_customParamsProvider.HasParameters())
                return null;

            // A web link takes precedence over the rules: data preparation is skipped and the URL
            // is returned unchanged.
            if (_customParamsProvider.TryGetWebLink(out var webUrl))
            {
                return webUrl;
            }

            PushNotificationNavigationRule matchingRule = GetMatchingRule();

            // When PushIntercepted is set, the data step is skipped here; PrepareDataAsync runs it
            // without this check.
            if (!_customParamsProvider.PushIntercepted)
            {
                await PrepareDataInternalAsync(matchingRule);
            }

            // Without NavigationRequested, data may still have been prepared, but null is
            // returned.
            if (_customParamsProvider.NavigationRequested)
            {
                StringBuilder destinationPathBuilder = GetDestinationPathBuilder(matchingRule);

                AppendQueryParameters(destinationPathBuilder);

                return destinationPathBuilder.ToString();
            }

            return null;
        }

        /// <summary>
        /// When any Braze switch is enabled, every occurrence of "book" in the id is replaced with
        /// a colon; a null id stays null.
        /// </summary>
        private string NormaliseEntityId(string entityId)
        {
            if (_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return entityId?.Replace("book", ":");
            }
            return entityId;
        }

        private async Task PrepareDataInternalAsync(PushNotificationNavigationRule matchingRule)
        {
            // A null rule, or a rule without a data step, returns here before any tracking.
            if (matchingRule?.PrepareDataForRuleAsync == null) return;

            var entityId = NormaliseEntityId(_customParamsProvider.Get(_pushNotificationCustomParamNamesProvider.EntityId));

            // Exceptions from the data step go to the error handler rather than propagating, so
            // GetPathAndPrepareDataAsync still goes on to build a path.
            try
            {
                // Tracked under the PrepareDataAsync name even when reached from
                // GetPathAndPrepareDataAsync.
                _trackingAppCenterService.TrackPushNotification(GetType().Name, nameof(PrepareDataAsync));

                await matchingRule.PrepareDataForRuleAsync(entityId);
            }
            catch (Exception ex)
            {
                await _errorHandler.HandleExceptionAsync(ex);
            }
        }

        public void Reset()
        {
            _customParamsProvider.Clear();
        }

        private StringBuilder GetDestinationPathBuilder(PushNotificationNavigationRule matchNavigationRule)
        {
            var destinationPathBuilder = new StringBuilder();

            // A rule's fixed path wins. The General rule has a null path, so its notifications use
            // the destination path parameter. A blank result leaves the builder empty.
            string path = matchNavigationRule?.Path ?? GetDestinationPathFromCustomParams();
            if (!string.IsNullOrWhiteSpace(path))
            {
                destinationPathBuilder.Append(path);
            }

            return destinationPathBuilder;
        }

        private string GetDestinationPathFromCustomParams()
        {
            string destinationPath = _customParamsProvider.Get(_pushNotificationCustomParamNamesProvider.DestinationPath);
            return GetValidContiguousPagesAsPath(destinationPath);
        }

        private string GetValidContiguousPagesAsPath(string destinationPath)
        {
            if (string.IsNullOrWhiteSpace(destinationPath))
                return null;

            // The query parameters are split off here and passed back to Combine, so they survive
            // the page filtering.
            _navigationUrlHelper.UrlExtractPathAndQueryParameters(destinationPath, out string path, out QueryParameters queryParameters);

            // TakeWhile keeps only the leading run of valid pages: for pages A, Bad, C where Bad
            // fails, only A is kept and C is dropped even if it is valid.
            List<string> pages = _navigationUrlHelper.SplitPath(path).TakeWhile(IsPageValid).ToList();

            // A video player page reached from a notification is renamed to its external-link
            // variant before the path is rebuilt.
            if (pages.Any() && pages[0] == "VideoPlayerPage")
            {
                pages[0] = "VideoPlayerPageFromExtLink";
            }

            return pages.Any() ? _navigationUrlHelper.Combine(queryParameters, pages.ToArray()) : null;
        }

        private bool IsPageValid(string page)
        {
            if (_pageRedirectService.IsValidRedirect(page))
            {
                return true;
            }

            // A page counts as valid if any type in the executing assembly has that simple name;
            // all types are reflected over on each call.
            return Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(t => t.Name == page) != null;
        }

        private void AppendQueryParameters(StringBuilder pathBuilder)
        {
            // An empty builder means no path was found, so no entity id is added and the caller
            // returns an empty string.
            if (pathBuilder.Length == 0) return;

            var entityId = NormaliseEntityId(_customParamsProvider.Get(_pushNotificationCustomParamNamesProvider.EntityId));

            if (!string.IsNullOrWhiteSpace(entityId))
            {
                // Uses & if the path already has a query string and ? otherwise; "Page?x=1"
                // becomes "Page?x=1&" followed by the entity-id parameter name, "=" and the id.
                bool hasQueryString = pathBuilder.ToString().IndexOf("?", StringComparison.InvariantCultureIgnoreCase) != -1;
                pathBuilder.Append(hasQueryString ? "&" : "?");

                pathBuilder.Append(_pushNotificationCustomParamNamesProvider.EntityId + "=" + entityId);
            }
        }

        private PushNotificationNavigationRule GetMatchingRule()
        {
            string handlerKey = _customParamsProvider.Get(_pushNotificationCustomParamNamesProvider.HandlerKey);

            return _navigationRules.FirstOrDefault(n => n.CanHandle(handlerKey));
        }

        private List<PushNotificationNavigationRule> GetNavigationRules()
        {
            return new List<PushNotificationNavigationRule>
            {
                new PushNotificationNavigationRule
                {
                    Key = PushNotificationHandlerKeys.General,
                    Path = null,
                    PrepareDataForRuleAsync = null
                },
                new PushNotificationNavigationRule
                {
                    Key = PushNotificationHandlerKeys.ParticipationMovedUp,
                    Path = "MemberBookedClassPage",
                    PrepareDataForRuleAsync = async (entityId) =>
                    {
                        // Deletes and then invalidates the cached scheduled activities for this
                        // entity and the member bookings, then fetches the activity again so the
                        // booked-class page opens with fresh data.
                        await _cachedBookingClient.DeleteScheduledActivitiesCacheAsync(entityId);
                        await _cachedBookingClient.DeleteMemberBookingsCacheAsync();
                        await _cachedBookingClient.InvalidateScheduledActivitiesCacheAsync();
                        await _cachedBookingClient.InvalidateMemberBookingsCacheAsync();
                        await _cachedBookingClient.GetScheduledActivityByIdAsync(entityId);
                    }
                }
            };
        }
    }
}
