/*
 * Tracking contract covering views, data loading and sending, state, push notifications,
 * interactions, commands, errors, browser URLs and custom events. The loading/loaded and
 * sending/sent calls take a Guid tracking id. One TrackDataLoading overload returns a Guid that
 * can be passed to later calls. User registration data and the group brand provider are supplied
 * through their own setter methods before or between tracking calls.
 */
using System;
using System.Collections.Generic;
using QuaveRa.App.Common.Providers;

namespace QuaveRa.App.Common.Services
{
    public interface ITrackingAppCenterService
    {
        void SetUser(UserRegistrationData userRegistrationData);

        void SetUserSelectedGroupBrandProvider(IUserSelectedGroupBrandProvider userSelectedGroupBrandProvider);

        void TrackViewLoading(string view, Guid trackingId);

        void TrackViewLoaded(string view, Guid trackingId);

        void TrackViewDisplayed(string view);

        /// <summary>
        /// This overload returns a Guid, while the next one takes an existing Guid that the caller
        /// supplies.
        /// </summary>
        Guid TrackDataLoading(string dataKey);

        void TrackDataLoading(string dataKey, Guid trackingId);

        void TrackDataLoaded(string dataKey, string source, Guid trackingId);

        void TrackDataSending(string dataKey, Guid trackingId);

        void TrackDataSent(string dataKey, Guid trackingId);

        void TrackState(string origin, string methodName);

        void TrackPushNotification(string origin, string action, string title = null, string path = null);

        void TrackInteraction(string origin, string action, string control);

        void TrackCommand(string viewModel, string action, string parameter = null);

        void TrackError(Exception ex, Dictionary<string, string> properties);

        void TrackBrowserUrl(string urlParam, IEnumerable<KeyValuePair<string, object>> parameters);

        void TrackCustomEvent(string eventName, IDictionary<string, string> properties = null);
    }
}
