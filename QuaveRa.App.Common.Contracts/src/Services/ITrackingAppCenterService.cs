/*
 * Analytics contract. The paired loading/loaded and sending/sent calls take the same Guid
 * trackingId, so one id can tie together the start and end of a single view or data operation.
 * Displayed views, state, push notifications, interactions, commands, errors, browser URLs and
 * custom events are reported with strings and optional dictionaries. SetUser takes the same
 * UserRegistrationData that IUserRegistrationService uses.
 */
using System;
using System.Collections.Generic;

using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface ITrackingAppCenterService
	{
		void SetUser(UserRegistrationData userRegistrationData);

		void TrackViewLoading(string view, Guid trackingId);

		void TrackViewLoaded(string view, Guid trackingId);

		/// <summary>
		/// Unlike the loading and loaded calls, this one takes no trackingId.
		/// </summary>
		void TrackViewDisplayed(string view);

		void TrackDataLoading(string dataKey, Guid trackingId);

		/// <summary>
		/// This is the only data event that also takes a source string alongside the key.
		/// </summary>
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
