namespace QuaveRa.App.Member.Shared.Snackbars
{
    /// <summary>
    /// Navigation parameter keys the snackbar page hands back to the page below it.
    /// </summary>
    public static class NavigationMetadata
    {
        /// <summary>
        /// True when the snackbar went away by itself (timed out or back), false when closed.
        /// </summary>
        public const string AutoBack = "AutoBack";
    }
}
