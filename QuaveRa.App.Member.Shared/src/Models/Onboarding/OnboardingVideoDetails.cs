/*
 * Tracks one onboarding video's visibility, links, and when it was shown and watched.
 */
using NodaTime;
using NodaTime.Text;

namespace QuaveRa.App.Member.Shared.Models.Onboarding
{
    public class OnboardingVideoDetails
    {
        /// <summary>
        /// True exactly when a watch time is recorded.
        /// </summary>
        public bool HasWatched => Watched.HasValue;
        public bool IsVisible { get; set; }
        public ZonedDateTime? Shown { get; set; }
        public ZonedDateTime? Watched { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
    }
}
