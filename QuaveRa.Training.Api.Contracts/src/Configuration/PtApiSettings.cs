namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// Key for the base URL that the personal training API clients read.
    /// </summary>
    public class PtApiSettings
    {
        /// <summary>
        ///     Configuration key to access PT API Base Url
        /// </summary>
        public const string BaseUrlConfigKey = "PtApiConfig:BaseUrl";
    }
}
