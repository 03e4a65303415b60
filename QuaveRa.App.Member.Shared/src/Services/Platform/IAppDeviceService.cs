/*
 * Supplies device and app identity as strings: device id, app version name, build id, OS, OS
 * version and device model.
 */
namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IAppDeviceService
    {
        string GetDeviceId();

        string GetAppVersionName();

        string GetAppBuildId();

        string GetOs();

        string GetOsVersion();

        string GetDeviceModel();
    }
}
