namespace QuaveRa.App.Member.Contracts.Cache
{
    /// <summary>
    /// Keys are static fields, so they stay mutable at runtime.
    /// </summary>
    public static class WellKnownCacheNames
    {
        /// <summary>
        /// Key name for the current member's first login date.
        /// NB: we need to use property initialisers to allow PCL reflection to work for these strings.
        /// </summary>
        public static string FirstLoginDate = "FirstLoginDate";

        /// <summary>
        /// The authentication token for the current member.
        /// </summary>
        public static string AuthenticationToken = "AuthenticationToken";

        /// <summary>
        /// Format string, with {0} filled per member, so each member gets their own settings key.
        /// </summary>
        public static string MemberSettings = "AppSettingsFor{0}";

        /// <summary>
        /// The cache to store the name of the saved filter list for the current member.
        /// </summary>
        public static string SavedFilterList = "SavedFilter";

        /// <summary>
        /// The cache to store the name of the recent filter list for the current member.
        /// </summary>
        public static string RecentFilterList = "RecentFilter";

        /// <summary>
        /// The cache to store the name of the active filter list for the current member.
        /// </summary>
        public static string ActiveFilterList = "ActiveFilter";

        /// <summary>
        /// The cache to store the name of the class timetable filter list for the current member.
        /// </summary>
        public static string ClassTimetableFilterList = "ClassTimetableFilter";

        /// <summary>
        /// Follows the same per-feature naming as the filter lists above.
        /// </summary>
        public static string GymSlotsFilterList = "GymSlotsFilter";
    }
}
