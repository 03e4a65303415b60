namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// Key names the CMS base URL setting under the CmsConfig section.
    /// </summary>
    public class CmsSettings
    {
        /// <summary>
        ///     Config key for CMS resource base URL
        /// </summary>
        public const string BaseUrlConfigKey = "CmsConfig:BaseUrl";
    }
}
