/*
 * Declares a read-only view of a content card: its id, creation and expiry times, a
 * string-to-string extras map, link data, and many boolean flags for placement and state. The
 * three GetExtra methods read the extras by key and return a string, a nullable bool or a nullable
 * int.
 */
using System.Collections.Generic;
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public interface IContentCard
    {
        string Id { get; }

        /// <summary>
        /// Created and Expires are NodaTime LocalDateTime values, which carry no time zone.
        /// </summary>
        LocalDateTime Created { get; }

        LocalDateTime Expires { get; }

        IDictionary<string, string> Extras { get; }

        string Url { get; }

        string UrlText { get; }

        bool IsExternalUrl { get; }

        bool IsDashboardContent { get;  }

        bool IsDismissed { get; }

        bool IsInbox { get; }

        bool IsPinned { get; }

        bool IsRead { get; }

        bool IsGymTile { get; }

        bool IsMemberTile { get; }

        bool IsNotificationTile { get; }

        bool IsGymHeroTile { get; }

        bool IsMemberHeroTile { get; }

        bool IsOnboardingTip { get; }

        bool IsNutritionTip { get; }

        bool IsWorkoutsTip { get; }

        bool IsHealthHeroTile { get; }

        bool IsBrazeExtra1Tile { get; }

        bool IsBrazeExtra2Tile { get; }

        bool IsBrazeExtra3Tile { get; }

        bool IsBrazeExtra4Tile { get; }

        string GetExtra(string key);

        /// <summary>
        /// The nullable returns let a caller receive no value at all, distinct from false or 0.
        /// </summary>
        bool? GetExtraBool(string key);

        int? GetExtraInt(string key);
    }
}
