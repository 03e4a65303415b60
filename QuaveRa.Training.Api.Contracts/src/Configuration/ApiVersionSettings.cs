namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// Holds the configuration key name only, not the version itself. The key uses a dot rather
    /// than a colon, so it is a flat key and not nested under a section.
    /// </summary>
    public class ApiVersionSettings
    {
        /// <summary>
        ///     Configuration key to access API version
        /// </summary>
        public const string ApiVersion = "Api.Version";
    }
}
