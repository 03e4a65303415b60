/*
 * Records one in-app browser visit: start and end URLs, campaign and content fields, how long it
 * lasted and how it ended.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Tracking
{
    public class BrowserSession
    {
        public string Campaign { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// A double, so part seconds are kept.
        /// </summary>
        public double DurationInSeconds { get; set; }
        public string FinalUrl { get; set; }
        public string InitialUrl { get; set; }
        public bool IsClosedManually { get; set; }
        public bool IsInterrupted { get; set; }
        /// <summary>
        /// An Instant, so the start is a point in time that does not depend on a time zone.
        /// </summary>
        public Instant StartTime { get; set; }
        public string UrlDiscoveryServiceKey { get; set; }
    }
}
