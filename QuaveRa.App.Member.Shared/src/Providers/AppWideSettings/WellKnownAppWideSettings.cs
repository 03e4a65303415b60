/*
 * Names of app-wide settings; each constant equals its own identifier through nameof, so renaming
 * one also changes the key string it yields.
 */
namespace QuaveRa.App.Member.Shared.Providers.AppWideSettings
{
    public class WellKnownAppWideSettings
    {
        public const string IsAppVersionOutOfDate = nameof(IsAppVersionOutOfDate);
        public const string OutOfDateAppVersion = nameof(OutOfDateAppVersion);
        public const string BuildConfigurationSelectedGroup = nameof(BuildConfigurationSelectedGroup);
        public const string UserSelectedGroupBrand = nameof(UserSelectedGroupBrand);
    }
}
