/*
 * Shared string keys for cached values, so that code reading an entry and code writing it use the
 * same name.
 */
namespace QuaveRa.App.Member.Shared.Cache
{
    public static class WellKnownCacheNames
    {
        public static readonly string FirstLoginDate = "FirstLoginDate";

        public static readonly string AuthenticationToken = "AuthenticationToken";

        public static readonly string BrowserSession = "BrowserSession";

        public static readonly string RefreshToken = "RefreshToken";

        /// <summary>
        /// A composite format string: callers fill {0} with string.Format, so formatting with 42
        /// gives AppSettingsFor42 and each value gets its own key.
        /// </summary>
        public static readonly string MemberSettings = "AppSettingsFor{0}";

        /// <summary>
        /// These interpolated strings have no placeholders, so each one equals its plain literal.
        /// </summary>
        public static readonly string SavedFilterList = $"SavedFilter";

        public static readonly string RecentFilterList = $"RecentFilter";

        public static readonly string ActiveFilterList = $"ActiveFilter";

        public static readonly string ClassTimetableFilterList = $"ClassTimetableFilter";

        public static readonly string GymSlotsFilterList = $"GymSlotsFilter";

        public static readonly string InductionFilterList = $"InductionFilter";
    }
}
