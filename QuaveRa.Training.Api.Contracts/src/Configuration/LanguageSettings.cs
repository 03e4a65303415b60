namespace QuaveRa.Training.Api.Contracts.Configuration
{
    /// <summary>
    /// Key names for the supported language list and the site culture code. Both are top-level keys
    /// with no section prefix.
    /// </summary>
    public class LanguageSettings
    {
        /// <summary>
        ///     Configuration key which holds list of supported languages
        /// </summary>
        public const string SupportedLanguages = "SupportedLanguages";

        /// <summary>
        ///     Configuration key to access Site culture
        /// </summary>
        public const string CultureCode = "Site.CultureCode";
    }
}
