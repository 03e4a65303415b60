/*
 * Sends culture-change and screen-capture events to the App Center tracking service. Each is a
 * custom event named after a TrackingCategory member and carries the current screen plus one extra
 * property.
 */
using System.Collections.Generic;

using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Helpers.Tracking
{
	public class PlatformEventTrackingHelper : IPlatformEventTrackingHelper
	{
		private readonly ITrackingAppCenterService _trackingAppCenterService;

		public PlatformEventTrackingHelper(ITrackingAppCenterService trackingAppCenterService)
		{
			_trackingAppCenterService = trackingAppCenterService;
		}

		public void ReportCultureChange(string newCultureCode, string pageName)
		{
			// Interpolating the enum value gives its member name, which becomes the event name.
			_trackingAppCenterService.TrackCustomEvent(
				$"{TrackingCategory.LanguageUpdatedTo}",
				new Dictionary<string, string>
				{
					{ "CurrentScreen", pageName },
					{ "Language", newCultureCode }
				});
		}

		/// <summary>
		/// When callers omit eventConfidenceLevel it is reported as "High"; any other value is
		/// passed through unchanged.
		/// </summary>
		public void ReportScreenCaptured(string pageName, string eventConfidenceLevel = "High")
		{
			_trackingAppCenterService.TrackCustomEvent(
				$"{TrackingCategory.ScreenCaptured}",
				new Dictionary<string, string>
				{
					{ "CurrentScreen", pageName },
					{ "EventConfidenceLevel", eventConfidenceLevel }
				});
		}
	}
}
