/*
 * Wraps one content card and classifies it by the string extras it carries: the "Target" extra
 * decides which dashboard slot or inbox it belongs to, and a "Created" extra can override the
 * stored creation time. Every classification property reads through GetExtra, which yields null
 * when Extras is null or the key is absent, so a card without extras matches no target. Target
 * matches in IsTarget ignore case, while IsDashboardContent is a case-sensitive prefix test.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Extensions;

namespace QuaveRa.App.Member.Shared.Models.Messaging
{
    public class ContentCardModel : IContentCard
    {
        private const string ExtrasTargetKey = "Target";
        private const string ExtrasTargetDashboardContentValue = "Dashboard";

        private const string ExtrasTargetDashboardValue = "Dashboard";
        private const string ExtrasTargetDashboardGymValue = "DashboardGym";
        private const string ExtrasTargetDashboardMemberValue = "DashboardMember";
        private const string ExtrasTargetDashboardNotificationValue = "DashboardNotification";
        private const string ExtrasTargetDashboardHeroValue = "DashboardHero";
        private const string ExtrasTargetDashboardGymHeroValue = "DashboardGymHero";
        private const string ExtrasTargetDashboardMemberHeroValue = "DashboardMemberHero"; 
        private const string ExtrasTargetDashboardHealthHeroValue = "DashboardHealthHero"; 
        private const string ExtrasTargetDashboardBrazeExtra1 = "DashboardBrazeExtra1";
        private const string ExtrasTargetDashboardBrazeExtra2 = "DashboardBrazeExtra2";
        private const string ExtrasTargetDashboardBrazeExtra3 = "DashboardBrazeExtra3";
        private const string ExtrasTargetDashboardBrazeExtra4 = "DashboardBrazeExtra4";
        private const string ExtrasTargetInboxValue = "Inbox";

        private const string ExtrasTargetOnboardingTipsValue = "DashboardOnboardingTips";
        private const string ExtrasTargetNutritionTipsValue = "DashboardHealthNutrition";
        private const string ExtrasTargetWorkoutsTipsValue = "DashboardHealthWorkouts";

        private const string ExtrasCreatedKey = "Created";

        /// <summary>
        /// Fallback creation time, used only when the "Created" extra is missing or empty.
        /// </summary>
        private NodaTime.LocalDateTime _created;

        public string Id { get; set; }

        public NodaTime.LocalDateTime Created
        {
            get
            {
                // The extra wins over the setter: a card with Created set in code but also
                // carrying a "Created" extra reports the extra's value, converted by
                // UtcToLocalDateTime.
                var dateStr = ExtraCreatedDate;
                return !string.IsNullOrEmpty(dateStr)
                    ? dateStr.UtcToLocalDateTime()
                    : _created;
            }
            set => _created = value;
        }

        public NodaTime.LocalDateTime Expires { get; set; }

        public IDictionary<string, string> Extras { get; set; }

        public string Url { get; set; }

        public string UrlText { get; set; }

        public bool IsExternalUrl { get; set; }

        public bool IsPinned { get; set; }

        public bool IsRead { get; set; }

        public bool IsDismissed { get; set; }

        /// <summary>
        /// Prefix test on the target, so "DashboardGym", "DashboardHero" and every other target
        /// starting with "Dashboard" count, but "dashboardgym" does not, because StartsWith without
        /// a comparison argument is case-sensitive.
        /// </summary>
        public bool IsDashboardContent => GetExtra(ExtrasTargetKey)?.StartsWith(ExtrasTargetDashboardContentValue) ?? false;

        /// <summary>
        /// A bare "Dashboard" target counts as a gym tile, as does "DashboardGym".
        /// </summary>
        public bool IsGymTile => IsTarget(ExtrasTargetDashboardValue) || IsTarget(ExtrasTargetDashboardGymValue);

        public bool IsMemberTile => IsTarget(ExtrasTargetDashboardMemberValue);

        public bool IsNotificationTile => IsTarget(ExtrasTargetDashboardNotificationValue);
        
        public bool IsGymHeroTile => IsTarget(ExtrasTargetDashboardHeroValue) || IsTarget(ExtrasTargetDashboardGymHeroValue);
        
        public bool IsMemberHeroTile => IsTarget(ExtrasTargetDashboardMemberHeroValue);

        public bool IsInbox => IsTarget(ExtrasTargetInboxValue);

        /// <summary>
        /// Whole-value, case-insensitive match; "dashboardmember" equals "DashboardMember", but a
        /// missing target gives false.
        /// </summary>
        private bool IsTarget(string value) => GetExtra(ExtrasTargetKey)?.Equals(value, System.StringComparison.InvariantCultureIgnoreCase) ?? false;

        public string ExtraCreatedDate => GetExtra(ExtrasCreatedKey);

        public bool IsOnboardingTip => IsTarget(ExtrasTargetOnboardingTipsValue);
        public bool IsNutritionTip => IsTarget(ExtrasTargetNutritionTipsValue);
        public bool IsWorkoutsTip => IsTarget(ExtrasTargetWorkoutsTipsValue);

        public bool IsHealthHeroTile => IsTarget(ExtrasTargetDashboardHealthHeroValue);

        public bool IsBrazeExtra1Tile => IsTarget(ExtrasTargetDashboardBrazeExtra1);
        public bool IsBrazeExtra2Tile => IsTarget(ExtrasTargetDashboardBrazeExtra2);
        public bool IsBrazeExtra3Tile => IsTarget(ExtrasTargetDashboardBrazeExtra3);
        public bool IsBrazeExtra4Tile => IsTarget(ExtrasTargetDashboardBrazeExtra4);

        /// <summary>
        /// Returns null rather than throwing for a null dictionary or a missing key.
        /// </summary>
        public string GetExtra(string key) => Extras is null ? null : Extras.TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// int.TryParse fails on null or non-numeric text, so "42" gives 42 while a missing key or
        /// "4x" gives null.
        /// </summary>
        public int? GetExtraInt(string key) => int.TryParse(GetExtra(key), out var value) ? value : (int?) null;

        /// <summary>
        /// bool.TryParse accepts "true" or "False" in any case, so "1" or a missing key gives null,
        /// not false.
        /// </summary>
        public bool? GetExtraBool(string key) => bool.TryParse(GetExtra(key), out var value) ? value : (bool?) null;
    }
}
