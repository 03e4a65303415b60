/*
 * Tracks one embedded-browser session, from opening a URL to closing it, and reports it as a
 * single custom analytics event. InitialiseSessionAsync reads the campaign and content UTM values
 * and strips every "utm"-prefixed parameter from the URL. It then works out a URL discovery key
 * and stores a BrowserSession in the persistent cache with an infinite profile.
 * PublishSessionAsync later reads that stored session back, fills in the outcome and duration,
 * sends the event, and invalidates the cache entry. The cache entry is the only state the calls
 * share, so publishing does nothing unless a session was initialised first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Cache;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Models.Tracking;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.Tracking
{
    public class EmbeddedBrowserTrackingService : IEmbeddedBrowserTrackingService
    {
        private readonly IDateProvider _dateProvider;
        private readonly IPersistentCacheManager _persistentCacheManager;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IUrlHelper _urlHelper;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IUrlService _urlService;

        public EmbeddedBrowserTrackingService(
            IDateProvider dateProvider,
            IPersistentCacheManager persistentCacheManager,
            ITrackingAppCenterService trackingAppCenterService,
            IUrlHelper urlHelper,
            IFeatureSwitchProvider featureSwitchProvider,
            IUrlService urlService)
        {
            _dateProvider = dateProvider;
            _persistentCacheManager = persistentCacheManager;
            _trackingAppCenterService = trackingAppCenterService;
            _urlHelper = urlHelper;
            _featureSwitchProvider = featureSwitchProvider;
            _urlService = urlService;
        }

        /// <summary>
        /// Returns null when no session has been stored.
        /// </summary>
        public async Task<string> GetUrlDiscoveryServiceKeyAsync()
        {
            var browserSession = await GetBrowserSessionAsync();
            return browserSession?.UrlDiscoveryServiceKey;
        }

        public async Task<string> InitialiseSessionAsync(string url)
        {
            var parameters = _urlHelper.GetQueryParameters(url);
            // A missing utm_campaign or utm_content parameter is kept as null rather than as an
            // empty string.
            var campaign = parameters.AllKeys.Contains("utm_campaign")
                ? parameters["utm_campaign"]
                : null;

            var content = parameters.AllKeys.Contains("utm_content")
                ? parameters["utm_content"]
                : null;

            // The stripped URL is what gets stored, matched against known URLs and returned to the
            // caller, so the browser opens it without the UTM codes.
            var urlWithoutUtmCodes = _urlHelper.RemoveAllQueryParameterWithPrefix(url, "utm");
            var browserSession = new BrowserSession
            {
                Campaign = campaign,
                Content = content,
                InitialUrl = urlWithoutUtmCodes,
                StartTime = _dateProvider.GetCurrentDateTimeInstant(),
                UrlDiscoveryServiceKey = await GetUrlKeyAsync(urlWithoutUtmCodes)
            };

            // The session is written with an infinite cache profile so it is still there when
            // PublishSessionAsync runs.
            await _persistentCacheManager
                .InsertObjectAsync(WellKnownCacheNames.BrowserSession, browserSession, CacheProfile.Infinite);

            return urlWithoutUtmCodes;
        }

        /// <summary>
        /// If no session is stored, no event is sent and nothing is invalidated.
        /// </summary>
        public async Task PublishSessionAsync(string finalUrl = null, bool isClosedManually = false, bool isInterrupted = false)
        {
            var browserSession = await GetBrowserSessionAsync();
            if (browserSession != null)
            {
                browserSession.FinalUrl = finalUrl;
                browserSession.IsClosedManually = isClosedManually;
                browserSession.IsInterrupted = isInterrupted;
                // Duration runs from the stored start instant to now. For example, a start of
                // 10:00:00 and a current time of 10:01:30 gives 90 seconds.
                browserSession.DurationInSeconds = _dateProvider.GetCurrentDateTimeInstant().Minus(browserSession.StartTime).TotalSeconds;

                _trackingAppCenterService.TrackCustomEvent($"{TrackingCategory.WebJourneyCompleted}", GetEventProperties(browserSession));

                // The session is invalidated only after the event is sent, so a second publish
                // call finds no session and sends nothing.
                await _persistentCacheManager
                    .InvalidateObjectAsync<BrowserSession>(WellKnownCacheNames.BrowserSession);
            }
        }

        private Task<BrowserSession> GetBrowserSessionAsync()
        {
            // The factory returns null, so when nothing is stored there is nothing to create and
            // the caller receives null.
            return _persistentCacheManager
                .GetOrCreateObjectAsync<BrowserSession>(WellKnownCacheNames.BrowserSession, () => null, CacheProfile.Infinite);
        }

        /// <summary>
        /// Looks up which translated URL the given URL matches and returns that entry's key, or
        /// null when no entry matches.
        /// </summary>
        private async Task<string> GetUrlKeyAsync(string url)
        {
            // URL data is loaded lazily the first time a key is needed.
            if (_urlService.Urls == null)
            {
                await _urlService.LoadDataAsync();
            }

            string urlKey = null;

            if (_urlService.Urls?.TranslatedUrls?.Values != null)
            {
                foreach (var kvp in _urlService.Urls.TranslatedUrls)
                {
                    // The first entry that matches, either exactly or as a URL template, wins. The
                    // search then stops, so dictionary order decides between entries that overlap.
                    if (_urlHelper.AreEqual(url, kvp.Value, true, true) || _urlHelper.IsUrlFromTemplate(url, kvp.Value))
                    {
                        urlKey = kvp.Key;
                        break;
                    }                    
                }
            }

            // When URLs come from local config, keys recognised as fake are reported as null
            // instead.
            if (_featureSwitchProvider.Other.UseUrlsFromLocalConfig)
            {
                return _urlService.IsFakeUrlDiscoveryServiceKey(urlKey) ? null : urlKey;
            }

            return urlKey;
        }

        /// <summary>
        /// Null strings become empty strings so every property key is always present. The duration
        /// is stored under "DurationSeconds" instead of its property name. Numbers and booleans use
        /// the invariant culture, so the event gets "90.5" and "True" whatever the device locale.
        /// </summary>
        private IDictionary<string, string> GetEventProperties(BrowserSession browserSession)
        {
            return new Dictionary<string, string>
            {
                {
                    nameof(browserSession.Campaign), browserSession.Campaign ?? string.Empty
                },
                {
                    nameof(browserSession.Content), browserSession.Content ?? string.Empty
                },
                {
                    "DurationSeconds", browserSession.DurationInSeconds.ToString(CultureInfo.InvariantCulture)
                },
                {
                    $"{nameof(browserSession.FinalUrl)}", browserSession.FinalUrl ?? string.Empty
                },
                {
                    $"{nameof(browserSession.InitialUrl)}", browserSession.InitialUrl ?? string.Empty
                },
                {
                    $"{nameof(browserSession.IsClosedManually)}", browserSession.IsClosedManually.ToString(CultureInfo.InvariantCulture)
                },
                {
                    $"{nameof(browserSession.IsInterrupted)}", browserSession.IsInterrupted.ToString(CultureInfo.InvariantCulture)
                },
                {
                    $"{nameof(browserSession.UrlDiscoveryServiceKey)}", browserSession.UrlDiscoveryServiceKey ?? string.Empty
                }
            };
        }
    }
}
