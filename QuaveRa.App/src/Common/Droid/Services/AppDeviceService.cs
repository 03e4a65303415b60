/*
 * Provides device and app identity strings from Android settings, build constants and the app's
 * own package info.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content.PM;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Common.Droid.Services
{
    public class AppDeviceService : IAppDeviceService
    {
        public string GetDeviceId()
        {
            // Returns the per-device ANDROID_ID from secure settings.
            return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
        }

        public string GetAppVersionName()
        {
            return GetAppInfo()?.VersionName;
        }

        // This version code should be incremented to identify a build in distribution.
        public string GetAppBuildId()
        {
            // GetLongVersionCode joins versionCode and versionCodeMajor into one long value.
            return PackageInfoCompat.GetLongVersionCode(GetAppInfo()).ToString();
        }

        public string GetOs()
        {
            return "Android";
        }

        public string GetOsVersion()
        {
            // For example, "Android 11".
            return $"Android {Build.VERSION.Release}";
        }

        public string GetDeviceModel()
        {
            return $"{Build.Manufacturer} {Build.Model}"; // the device manufacturer and model name. Example: Google Pixel2 XL
        }

        private PackageInfo GetAppInfo()
        {
            var context = Application.Context;
            // Returns null when no PackageManager is available, and GetAppVersionName passes that
            // null on.
            return context.PackageManager?.GetPackageInfo(context.PackageName ?? "", 0);
        }
    }
}
