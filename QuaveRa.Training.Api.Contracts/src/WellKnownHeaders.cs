namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    /// Collection of Custom HTTP header names
    /// </summary>
    public static class WellKnownHeaders
    {
        /// <summary>
        /// Contains the Request message culture
        /// </summary>
        public const string AcceptLanguage = "Accept-Language";

        /// <summary>
        /// Contains the Request message site
        /// </summary>
        public const string XPureBrand = "X-PureBrand";

        /// <summary>
        /// Contains the Anonymous device guid
        /// </summary>
        public const string UserAgent = "User-Agent";

        /// <summary>
        /// Contains the Request message user's IP address
        /// </summary>
        public const string CfConnectingIP = "CF-Connecting-IP";
    }
}
