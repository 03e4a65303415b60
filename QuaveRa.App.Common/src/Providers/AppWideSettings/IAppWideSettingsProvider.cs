/*
 * App-wide settings contract; it inherits the user-selected group brand and adds build
 * configuration and out-of-date version state.
 */
namespace QuaveRa.App.Common.Providers.AppWideSettings
{
    public interface IAppWideSettingsProvider : IUserSelectedGroupBrandProvider
    {
        string BuildConfiguration { get; }

        string OutOfDateAppVersion { get; set; }

        bool IsAppVersionOutOfDate { get; set; }
    }
}
