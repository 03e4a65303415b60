/*
 * Sends App Center analytics events and crash reports. Each event name is built from its kind and
 * arguments and carries a map of string properties. Most kinds come in pairs: static methods gated
 * by FeatureSwitchService.IsFeatureEnabled, and instance methods gated by the injected
 * ICommonFeatureSwitchService, both leading to shared private static builders. Every path passes
 * its properties through AddUserProperties. That method reads static user and brand fields set by
 * SetUser and SetUserSelectedGroupBrandProvider, so those setters affect static and instance calls
 * alike for all later events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using QuaveRa.App.Common.Providers;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Common.Services
{
    public class TrackingAppCenterService : ITrackingAppCenterService
    {
        private readonly ICommonFeatureSwitchService _commonFeatureSwitchService;
        /// <summary>
        /// These fields are static so the static tracking methods can read them. Until the setters
        /// run they are null, and events go out without user or brand properties.
        /// </summary>
        private static IUserSelectedGroupBrandProvider _userSelectedGroupBrandProvider;
        private static UserRegistrationData _userRegistrationData;

        public TrackingAppCenterService(ICommonFeatureSwitchService commonFeatureSwitchService)
        {
            _commonFeatureSwitchService = commonFeatureSwitchService;
        }

        public static void TrackStateStatic(string origin, string methodName)
        {
            if (FeatureSwitchService.IsFeatureEnabled("FS.Common.EnableStateTracking"))
                TrackStateStaticInternal(origin, methodName);
        }

        private static void TrackStateStaticInternal(string origin, string methodName)
        {
            // Failures while building or sending the event are reported to Crashes instead of
            // reaching the caller.
            try
            {
                // For origin "Home" and method "OnAppearing", the event is "AppState - Home -
                // OnAppearing".
                var eventName = $"AppState - {origin} - {methodName}";

                var properties = new Dictionary<string, string>
                {
                    { "Origin", origin },
                    { "State", methodName }
                };

                properties = AddUserProperties(properties);
                TrackEvent(eventName, properties);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "Type", "TrackState" } });
            }
        }

        public void TrackState(string origin, string methodName)
        {
            if (_commonFeatureSwitchService.EnableStateTracking)
                TrackStateStaticInternal(origin, methodName);
        }

        public static void TrackPushNotificationStatic(string origin, string action, string title = null, string path = null)
        {
            if (FeatureSwitchService.IsFeatureEnabled("FS.Common.EnablePushNotificationTracking"))
                TrackPushNotificationStaticInternal(origin, action, title, path);
        }
        private static void TrackPushNotificationStaticInternal(string origin, string action, string title, string path)
        {
            try
            {
                var eventName = $"PushNotification - {origin} - {action}";

                var properties = new Dictionary<string, string>
                {
                    { "Origin", origin },
                    { "Action", action }
                };

                // Title and Path are added only when non-empty, so missing values leave no key at
                // all instead of a null entry.
                if (!string.IsNullOrEmpty(title))
                    properties.Add("Title", title);

                if (!string.IsNullOrEmpty(path))
                    properties.Add("Path", path);

                properties = AddUserProperties(properties);
                TrackEvent(eventName, properties);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string> { { "Type", "TrackPushNotification" } });
            }
        }

        public void TrackPushNotification(string origin, string action, string title = null, string path = null)
        {
            if (_commonFeatureSwitchService.EnablePushNotificationTracking)
                TrackPushNotificationStaticInternal(origin, action, title, path);
        }

        public static void TrackInteractionStatic(string origin, string action, string control)
        {
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableInteractionTrackingConfig))
                TrackingInteractionStaticInternal(origin, action, control);
        }
        /// <summary>
        /// This path has no try/catch, unlike the state and push-notification paths, so exceptions
        /// from building or sending reach the caller.
        /// </summary>
        private static void TrackingInteractionStaticInternal(string origin, string action, string control)
        {
            var properties = new Dictionary<string, string>
            {
                { "Origin", origin },
                { "Action", action },
                { "Control", control }
            };

            properties = AddUserProperties(properties);
            TrackEvent($"Interaction - {origin} - {action} - {control}", properties);
        }

        public void TrackInteraction(string origin, string action, string control)
        {
            if (_commonFeatureSwitchService.EnableStateTracking)
                TrackingInteractionStaticInternal(origin, action, control);
        }

        private static void TrackCommandStaticInternal(string origin, string action, string parameter = null)
        {
            // Parameter is stored even when null. With a null parameter, the event name ends in a
            // trailing " - ", for example "Command - Home - Save - ".
            var properties = new Dictionary<string, string>
            {
                { "Origin", origin },
                { "Action", action },
                { "Parameter", parameter }
            };

            properties = AddUserProperties(properties);
            TrackEvent($"Command - {origin} - {action} - {parameter}", properties);
        }

        public void TrackCommand(string origin, string action, string parameter = null)
        {
            if (_commonFeatureSwitchService.EnableCommandTracking)
                TrackCommandStaticInternal(origin, action, parameter);
        }

        /// <summary>
        /// The caller's dictionary is copied before user properties are added, so it is never
        /// changed.
        /// </summary>
        public static void TrackErrorStatic(Exception ex, Dictionary<string, string> properties)
        {
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableErrorTrackingConfig))
                TrackErrorStaticInternal(ex, properties);
        }

        private static void TrackErrorStaticInternal(Exception ex, Dictionary<string, string> properties)
        {
            // Works on a copy of the caller's dictionary; a null dictionary is treated as empty,
            // and user properties overwrite any "ExternalId", "UserId" or "brand" already there.
            properties = AddUserProperties(new Dictionary<string, string>(properties ?? new Dictionary<string, string>()));
            Crashes.TrackError(ex, properties);
        }

        public void TrackError(Exception ex, Dictionary<string, string> properties)
        {
            if (_commonFeatureSwitchService.EnableErrorTracking)
                TrackErrorStaticInternal(ex, properties);
        }

        public void SetUser(UserRegistrationData userRegistrationData)
        {
            // The new user applies to all later events from every instance and from the static
            // methods. Passing null stops the ExternalId and UserId properties.
            _userRegistrationData = userRegistrationData;
        }

        public void SetUserSelectedGroupBrandProvider(IUserSelectedGroupBrandProvider userSelectedGroupBrandProvider)
        {
            _userSelectedGroupBrandProvider = userSelectedGroupBrandProvider;
        }

        public void TrackBrowserUrl(string url, IEnumerable<KeyValuePair<string, object>> parameters)
        {
            // parameters must not be null when this switch is on, because Where throws on a null
            // source.
            if (_commonFeatureSwitchService.EnableBrowserUrlTracking)
            {
                var properties = new Dictionary<string, string>();
                // User properties go in last, so they win over a parameter with a matching
                // capitalised key.
                
                // Capitalises the first letter of each key: "gymId" becomes "GymId". Empty keys
                // are skipped and a null value is sent as null.
                parameters.Where(x => !string.IsNullOrEmpty(x.Key)).ForEach(x => properties[$"{x.Key.First().ToString().ToUpper()}{x.Key.Substring(1)}"] = x.Value?.ToString());
                properties = AddUserProperties(properties);
                TrackEvent($"BrowserUrl - {url}", properties);
            }
        }

        public void TrackViewLoading(string view, Guid trackingId)
        {
            if (_commonFeatureSwitchService.EnableViewTracking)
            {
                // The stripped name is used both in the View property and in the event name.
                view = RemoveViewModelSuffix(view);
                
                var properties = new Dictionary<string, string>
                {
                    { "View", view },
                    { "TrackingId", trackingId.ToString() }
                };

                // Passing the same trackingId here and to TrackViewLoaded puts the same TrackingId
                // value on both events.
                properties = AddUserProperties(properties);
                TrackEvent($"ViewLoading - {view}", properties);
            }
        }

        public void TrackViewLoaded(string view, Guid trackingId)
        {
            if (_commonFeatureSwitchService.EnableViewTracking)
            {
                view = RemoveViewModelSuffix(view);
                
                var properties = new Dictionary<string, string>
                {
                    { "View", view },
                    { "TrackingId", trackingId.ToString() }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"ViewLoaded - {view}", properties);
            }
        }

        public void TrackViewDisplayed(string view)
        {
            if (_commonFeatureSwitchService.EnableViewTracking)
            {
                view = RemoveViewModelSuffix(view);
                
                var properties = new Dictionary<string, string>
                {
                    { "View", view }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"ViewDisplayed - {view}", properties);
            }
        }

        /// <summary>
        /// Removes one trailing "ViewModel", so "LoginViewModel" becomes "Login" and "Login" stays
        /// as is. viewName must not be null.
        /// </summary>
        private string RemoveViewModelSuffix(string viewName)
        {
            if (viewName.EndsWith("ViewModel"))
            {
                viewName = viewName.Remove(viewName.Length - "ViewModel".Length);
            }
            return viewName;
        }

        public void TrackDataLoading(string dataKey, Guid trackingId)
        {
            // Data events are gated by the static FeatureSwitchService, not the injected service,
            // so they follow whatever it returns for the data-tracking key.
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking))
            {
                var properties = new Dictionary<string, string>
                {
                    { "DataKey", dataKey },
                    { "TrackingId", trackingId.ToString() }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"DataLoading - {dataKey}", properties);
            }
        }

        public Guid TrackDataLoading(string dataKey)
        {
            // The id is created and returned whether or not the event is sent. Callers can
            // therefore pass it to TrackDataLoaded in either case.
            var trackingId = Guid.NewGuid();
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking))
            {
                var properties = new Dictionary<string, string>
                {
                    { "DataKey", dataKey },
                    { "TrackingId", trackingId.ToString() }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"DataLoading - {dataKey}", properties);
                return trackingId;
            }
            else
                return trackingId;
        }

        public void TrackDataLoaded(string dataKey, string source, Guid trackingId)
        {
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking))
            {
                // A null source is kept as a null property value, not dropped.
                var properties = new Dictionary<string, string>
                {
                    { "DataKey", dataKey },
                    { "Source", source },
                    { "TrackingId", trackingId.ToString() }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"DataLoaded - {dataKey}", properties);
            }
        }

        public void TrackDataSending(string dataKey, Guid trackingId)
        {
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking))
            {
                var properties = new Dictionary<string, string>
                {
                    { "DataKey", dataKey },
                    { "TrackingId", trackingId.ToString() }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"DataSending - {dataKey}", properties);
            }
        }

        public void TrackDataSent(string dataKey, Guid trackingId)
        {
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking))
            {
                var properties = new Dictionary<string, string>
                {
                    { "DataKey", dataKey },
                    { "TrackingId", trackingId.ToString() }
                };

                properties = AddUserProperties(properties);
                TrackEvent($"DataSent - {dataKey}", properties);
            }
        }

        public static void TrackCustomEventStatic(string eventName, IDictionary<string, string> extraProperties = null)
        {
            // The static and instance entry points share one gate: the data-tracking switch read
            // through FeatureSwitchService.
            TrackCustomEventStaticInternal(eventName, extraProperties);
        }

        public void TrackCustomEvent(string eventName, IDictionary<string, string> extraProperties = null)
        {
            TrackCustomEventStaticInternal(eventName, extraProperties);
        }

        private static void TrackCustomEventStaticInternal(string eventName, IDictionary<string, string> extraProperties = null)
        {
            if (FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking))
            {
                var properties = new Dictionary<string, string>();
                // Extra keys are copied with their first letter capitalised. User properties are
                // added afterwards and overwrite any extra key named "ExternalId", "UserId" or
                // "brand".
                if (extraProperties != null)
                {
                    properties = AddToProperties(properties, extraProperties);
                }

                properties = AddUserProperties(properties);
                TrackEvent($"CustomEvent - {eventName}", properties);
            }
        }

        /// <summary>
        /// Sets keys by indexer, so existing entries with the same keys are overwritten.
        /// </summary>
        private static Dictionary<string, string> AddUserProperties(Dictionary<string, string> properties)
        {
            if (_userRegistrationData != null)
            {
                properties["ExternalId"] = _userRegistrationData.ExternalId.ToString();
                properties["UserId"] = _userRegistrationData.CompoundMemberId;
            }

            if (_userSelectedGroupBrandProvider != null)
            {
                // The key is set even when UserSelectedGroupBrand is null, and then its value is
                // null.
                properties["brand"] = _userSelectedGroupBrandProvider.UserSelectedGroupBrand;
            }

            return properties;
        }

        private static Dictionary<string, string> AddToProperties(Dictionary<string, string> properties, IDictionary<string, string> extraProperties)
        {
            // Keys are capitalised as in browser URL tracking; two keys differing only in their
            // first letter's case collide and the later one wins.
            extraProperties.Where(x => !string.IsNullOrEmpty(x.Key)).ForEach(x => properties[$"{x.Key.First().ToString().ToUpper()}{x.Key.Substring(1)}"] = x.Value?.ToString());
            return properties;
        }

        /// <summary>
        /// Every analytics event passes through this method. Error reports go to Crashes.TrackError
        /// directly instead.
        /// </summary>
        private static void TrackEvent(string eventName, IDictionary<string, string> properties)
        {
            Analytics.TrackEvent(eventName, properties);
        }
    }
}
