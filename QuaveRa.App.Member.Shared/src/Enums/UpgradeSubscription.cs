namespace QuaveRa.App.Member.Shared.Enums
{
    /// <summary>
    /// String constants rather than an enum, because the values are compared as text.
    /// </summary>
    public static class UpgradeSubscription
    {
        /// <summary>
        /// Used for legacy offpeak members.
        /// </summary>
        public const string OffPeakToStandard = "OffpeakToStandard";

        /// <summary>
        /// Used for standard members.
        /// </summary>
        public const string StandardToPremium = "StandardToPremium";
    }
}
