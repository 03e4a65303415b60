/*
 * Measures how long page navigations take, along with the API calls and app events that happen
 * during them, and sends the timings as custom events to the tracking service. A single shared
 * instance keeps navigations keyed by origin. A new navigation start is refused while another is
 * running, and every API call or event start attaches to the running navigation as a part keyed by
 * its tracking id. Ending a navigation, matched by one of its possible destinations, stops its
 * timer, reports it and then each part in start order, and drops all its data. Every start checks
 * the performance tracking feature switch first and returns Guid.Empty when it is off.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NodaTime;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Common.Tracking;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Helpers.Connectivity;

namespace QuaveRa.App.Member.Shared.Services.Tracking.Performance
{
    public sealed class PerformanceTracker : IPerformanceTracker
    {
        /// <summary>
        /// Lazy builds the only instance on first access, and the private constructor prevents any
        /// other from being created.
        /// </summary>
        public static IPerformanceTracker Instance => LazyInstance.Value;
        private static readonly Lazy<IPerformanceTracker> LazyInstance = new Lazy<IPerformanceTracker>(() => new PerformanceTracker());

        public const string AppLaunch = "AppLaunch";

        /// <summary>
        /// Can be set after creation; while it is null, connection types are stored as null and
        /// reported as empty strings.
        /// </summary>
        public IActiveConnectionHelper ActiveConnectionHelper { get; set; }

        // Allows us to track multiple page navigations at the same time, but ensure no two page starts are recorded back-to-back
        // keyed on origin
        private readonly ConcurrentDictionary<string, PageNavigationPerformance> _pageNavigations =
            new ConcurrentDictionary<string, PageNavigationPerformance>();

        #region Constructor

        private PerformanceTracker() { }

        #endregion


        /// <summary>
        /// Returns Guid.Empty and records nothing when tracking is off or any navigation is still
        /// running, so a second start before the first ends or aborts is ignored.
        /// </summary>
        public Guid RecordPageNavigationStart(string origin, List<string> possibleDestinations)
        {
            if (!IsEnabled() ||
                _pageNavigations.Any(p => p.Value.StopWatch.IsRunning))
            {
                return Guid.Empty;
            }

            var startInstant = SystemClock.Instance.GetCurrentInstant();

            var sw = new Stopwatch();
            sw.Start();

            var pageNavigation = new PageNavigationPerformance
            {
                Id = Guid.NewGuid(),
                Origin = origin,
                PossibleDestinations = possibleDestinations,
                StartInstant = startInstant,
                StartLocalDateTime = startInstant.InZone(DateTimeZoneProviders.Tzdb.GetSystemDefault()).LocalDateTime,
                StopWatch = sw,
                PerformanceItemType = PerformanceItemTypes.PageNavigation,
                ConnectionTypeAtStart = GetActiveConnectionType()
            };

            // The indexer replaces any earlier entry under the same origin instead of failing.
            _pageNavigations[origin] = pageNavigation;

            return pageNavigation.Id;
        }

        /// <summary>
        /// Discards the navigation under this origin without reporting it, stopping its timer and
        /// the timers of all its parts.
        /// </summary>
        public void AbortPageNavigation(string origin)
        {
            if (!IsEnabled())
            {
                return;
            }

            if (_pageNavigations.TryRemove(origin, out var pageNavigation))
            {
                // Stop all parts
                pageNavigation.StopWatch.Stop();
                foreach (var pageNavigationPart in pageNavigation.PageNavigationParts.Values)
                {
                    pageNavigationPart.StopWatch.Stop();
                }

                pageNavigation.PageNavigationParts.Clear();
            }
        }

        /// <summary>
        /// Only a running navigation that lists this destination is ended. For example, a
        /// navigation from "Home" with destinations "Profile" and "Settings" is ended by
        /// "Settings", while a call with "Login" changes nothing.
        /// </summary>
        public void RecordPageNavigationEnd(string destination)
        {
            if (!IsEnabled())
            {
                return;
            }

            // if there is a running page navigation with the provided destination, set it as the end.
            var pageNavigation =
                _pageNavigations.Values.FirstOrDefault(j => j.StopWatch.IsRunning&& j.PossibleDestinations.Contains(destination));

            if (pageNavigation != null)
            {
                pageNavigation.StopWatch.Stop();
                pageNavigation.EndInstant = SystemClock.Instance.GetCurrentInstant();
                pageNavigation.ActualDestination = destination;
                pageNavigation.ConnectionTypeAtEnd = GetActiveConnectionType();

                // Reporting must come before deletion because it walks PageNavigationParts, which
                // deletion clears. Parts that were never ended still have running stopwatches, so
                // their reported duration is the time elapsed up to this point.
                RecordPerformanceInTrackingService(pageNavigation);

                DeletePageNavigationPerformanceData(pageNavigation);
            }
        }

        public Guid RecordApiCallStart(string endpointName, Guid? trackingId = null)
        {
            // The trackingId argument is passed on; a new id is generated only when none is given.
            return RecordPageNavigationPartStart<ApiCallPerformance>(endpointName, PerformanceItemTypes.ApiCall, trackingId);
        }

        /// <summary>
        /// Does nothing when the id is not a part of the running navigation.
        /// </summary>
        public void AbortApiCall(Guid trackingId)
        {
            AbortPageNavigationPart(trackingId);
        }

        /// <summary>
        /// Finds the part only while its navigation is still running; after that navigation has
        /// ended or been aborted, the call changes nothing. The ended part keeps its entry, so it
        /// is reported when the navigation ends.
        /// </summary>
        public void RecordApiCallEnd(Guid trackingId, ApiCallDataSource dataSource)
        {
            var callPerformance = GetPageNavigationPart<ApiCallPerformance>(trackingId);
            if (callPerformance != null)
            {
                callPerformance.StopWatch.Stop();
                callPerformance.EndInstant = SystemClock.Instance.GetCurrentInstant();
                callPerformance.DataSource = dataSource;
                callPerformance.ConnectionTypeAtEnd = GetActiveConnectionType();
            }
        }

        public Guid RecordEventStartOnUiThread(string eventName)
        {
            return RecordPageNavigationPartStart<EventPerformanceBase>(eventName, PerformanceItemTypes.UiThreadEvent);
        }

        /// <summary>
        /// The UI and background variants differ only in the item type, which later picks the event
        /// category they are reported under.
        /// </summary>
        public Guid RecordEventStartOnBgThread(PerformanceTrackingEvents eventName)
        {
            return RecordPageNavigationPartStart<EventPerformanceBase>(eventName.ToString(),
                PerformanceItemTypes.BgThreadEvent);
        }

        public Guid RecordEventStartOnUiThread(PerformanceTrackingEvents eventName)
        {
            return RecordPageNavigationPartStart<EventPerformanceBase>(eventName.ToString(),
                PerformanceItemTypes.UiThreadEvent);
        }

        public void AbortEvent(Guid trackingId)
        {
            AbortPageNavigationPart(trackingId);
        }

        /// <summary>
        /// Like RecordApiCallEnd but without a data source; an API call id also matches here,
        /// because GetPageNavigationPart is asked for the base type.
        /// </summary>
        public void RecordEventEnd(Guid trackingId)
        {
            if (!IsEnabled())
            {
                return;
            }

            var appEventPerformance = GetPageNavigationPart<EventPerformanceBase>(trackingId);
            if (appEventPerformance != null)
            {
                appEventPerformance.StopWatch.Stop();
                appEventPerformance.ConnectionTypeAtEnd = GetActiveConnectionType();
                appEventPerformance.EndInstant = SystemClock.Instance.GetCurrentInstant();
            }
        }

        /// <summary>
        /// Stops and forgets every navigation and part without reporting any of them, and runs
        /// whatever the feature switch says.
        /// </summary>
        public void ClearAllData()
        {
            foreach (var pageNavigation in _pageNavigations)
            {
                pageNavigation.Value.StopWatch.Stop();
                foreach (var pageNavigationPart in pageNavigation.Value.PageNavigationParts.Values)
                {
                    pageNavigationPart.StopWatch.Stop();
                }

                pageNavigation.Value.PageNavigationParts.Clear();
            }

            _pageNavigations.Clear();
        }

        #region Private methods

        /// <summary>
        /// Read on every call, so a change to the switch takes effect on the next call.
        /// </summary>
        private bool IsEnabled() => FeatureSwitchService.IsFeatureEnabled("FS.Common.EnablePerformanceTracking");
        /// <summary>
        /// Uses the first active connection as the type, or null when no helper is set.
        /// </summary>
        private string GetActiveConnectionType() => ActiveConnectionHelper?.GetActiveConnections()
            .FirstOrDefault();

        /// <summary>
        /// Needs a running navigation to attach to; without one, or with tracking off, it returns
        /// Guid.Empty. A caller-supplied id that already belongs to a part replaces that part.
        /// </summary>
        private Guid RecordPageNavigationPartStart<T>(string eventName, PerformanceItemTypes performanceItemType, Guid? trackingId = null) where T : EventPerformanceBase, new()
        {
            if (!IsEnabled() ||
                !CanRecordApiCallOrAppEvent(out var pageNavigationPerformance))
            {
                return Guid.Empty;
            }

            if (!trackingId.HasValue)
            {
                trackingId = Guid.NewGuid();
            }

            var startInstant = SystemClock.Instance.GetCurrentInstant();

            var sw = new Stopwatch();
            sw.Start();

            var performance = new T
            {
                Id = trackingId.Value,
                PageNavigationId = pageNavigationPerformance.Id,
                Name = eventName,
                StartInstant = startInstant,
                StartLocalDateTime = startInstant.InZone(DateTimeZoneProviders.Tzdb.GetSystemDefault()).LocalDateTime,
                PerformanceItemType = performanceItemType,
                ConnectionTypeAtStart = GetActiveConnectionType(),
                StopWatch = sw
            };

            pageNavigationPerformance.PageNavigationParts[performance.Id] = performance;

            return performance.Id;
        }

        /// <summary>
        /// Looks only in the running navigation. The "as T" cast gives null when the stored part is
        /// not a T, for example when an event id is passed to RecordApiCallEnd.
        /// </summary>
        private T GetPageNavigationPart<T>(Guid trackingId) where T : EventPerformanceBase
        {
            var pageNavigationPerformance = GetCurrentPageNavigationPerformance();

            EventPerformanceBase performanceEvent = null;

            if (pageNavigationPerformance != null &&
                 pageNavigationPerformance.PageNavigationParts?.TryGetValue(trackingId, out performanceEvent) == true)
            {
                return performanceEvent as T;
            }

            return default(T);
        }

        /// <summary>
        /// Removes the part from the running navigation and stops its timer, so it is never
        /// reported.
        /// </summary>
        private void AbortPageNavigationPart(Guid trackingId)
        {
            if (!IsEnabled())
            {
                return;
            }

            var pageNavigationPerformance = GetCurrentPageNavigationPerformance();

            EventPerformanceBase pageNavigationPart = null;

            if (pageNavigationPerformance != null &&
                pageNavigationPerformance.PageNavigationParts?.TryRemove(trackingId, out pageNavigationPart) == true)
            {
                pageNavigationPart.StopWatch.Stop();
            }
        }

        

        private bool CanRecordApiCallOrAppEvent(out PageNavigationPerformance pageNavigationPerformance)
        {
            pageNavigationPerformance = GetCurrentPageNavigationPerformance();
            return pageNavigationPerformance != null;
        }

        /// <summary>
        /// Returns the first running navigation found, or null when none is running; because starts
        /// are refused while one runs, part starts, part ends and aborts all target this same
        /// navigation.
        /// </summary>
        private PageNavigationPerformance GetCurrentPageNavigationPerformance()
        {
            return _pageNavigations.FirstOrDefault(p => p.Value.StopWatch.IsRunning).Value;
        }

        /// <summary>
        /// Removes by Origin, the key used at start, then empties the parts so the object holds no
        /// timers.
        /// </summary>
        private void DeletePageNavigationPerformanceData(PageNavigationPerformance pageNavigationPerformance)
        {
            _pageNavigations.TryRemove(pageNavigationPerformance.Origin, out var _);
            pageNavigationPerformance.PageNavigationParts.Clear();
        }
        #endregion Private methods

        #region Recording in Xamarin

        /// <summary>
        /// Property keys shared by the navigation events and part events sent to the tracking
        /// service.
        /// </summary>
        private const string DataSource = "DataSource";
        private const string DurationMilliseconds = "DurationMilliseconds";
        private const string Name = "Name";
        private const string PageNavigationTrackingId = "PageNavigationTrackingId";
        private const string TrackingId = "TrackingId";
        private const string StartLocalDateTime = "StartLocalDateTime";
        private const string ConnectionTypeAtStart = "ConnectionTypeAtStart";
        private const string ConnectionTypeAtEnd = "ConnectionTypeAtEnd";

        /// <summary>
        /// Sends the navigation event first, then one event per part ordered by StartInstant, so
        /// parts appear in the order they began rather than in dictionary order.
        /// </summary>
        private void RecordPerformanceInTrackingService(PageNavigationPerformance journey)
        {
            var customEventProperties = GetTrackingServiceCustomProperties(journey);
            TrackingAppCenterService.TrackCustomEventStatic($"{TrackingCategory.PerformancePageNavigation}", customEventProperties);

            foreach (var pageNavigationPart in journey.PageNavigationParts.OrderBy(kvp => kvp.Value.StartInstant))
            {
                RecordPerformanceInTrackingService(pageNavigationPart.Value);
            }
        }

        /// <summary>
        /// Name joins origin and actual destination, for example "Home - Settings". The local start
        /// time is written day first with milliseconds, using the invariant culture so the text
        /// does not vary with the device locale.
        /// </summary>
        private IDictionary<string, string> GetTrackingServiceCustomProperties(PageNavigationPerformance journey)
        {
            var dict = new Dictionary<string, string>
            {
                [Name] = journey.Origin + " - " + journey.ActualDestination,
                [TrackingId] = journey.Id.ToString(),
                [DurationMilliseconds] = $"{journey.StopWatch.ElapsedMilliseconds}",
                [StartLocalDateTime] = journey.StartLocalDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture) ?? "",
                [ConnectionTypeAtStart] = journey.ConnectionTypeAtStart ?? string.Empty,
                [ConnectionTypeAtEnd] = journey.ConnectionTypeAtEnd ?? string.Empty,
            };

            return dict;
        }

        private void RecordPerformanceInTrackingService(EventPerformanceBase pageNavigationPart)
        {
            var dict = new Dictionary<string, string>
            {
                [Name] = pageNavigationPart.Name ?? "",
                [PageNavigationTrackingId] = pageNavigationPart.PageNavigationId.ToString(),
                [TrackingId] = pageNavigationPart.Id.ToString(),
                [DurationMilliseconds] = pageNavigationPart.StopWatch.ElapsedMilliseconds.ToString(),
                [ConnectionTypeAtStart] = pageNavigationPart.ConnectionTypeAtStart ?? string.Empty,
                [ConnectionTypeAtEnd] = pageNavigationPart.ConnectionTypeAtEnd ?? string.Empty
            };

            // API calls add their data source and start time and go to the API call category.
            // Other parts go to the background or UI event category according to their item type.
            if (pageNavigationPart is ApiCallPerformance apiCall)
            {
                dict[DataSource] = $"{apiCall.DataSource}";
                dict[StartLocalDateTime] = apiCall.StartLocalDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture) ?? "";
                TrackingAppCenterService.TrackCustomEventStatic($"{TrackingCategory.PerformanceApiCall}", dict);
            }
            else
            {
                TrackingAppCenterService.TrackCustomEventStatic(pageNavigationPart.PerformanceItemType == PerformanceItemTypes.BgThreadEvent
                    ? $"{TrackingCategory.PerformanceAppBgEvent}"
                    : $"{TrackingCategory.PerformanceAppUiEvent}", dict);
            }
        }

        #endregion
    }
}
