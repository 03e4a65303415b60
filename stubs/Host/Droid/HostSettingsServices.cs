// Stand-ins for the Android app-wide settings (plain shared preferences), the device description (AndroidId, package version, Build) and the culture service (device locales).
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.Corporate.Culture.Services;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.GroupBrands;
using QuaveRa.App.Member.Shared.Services.Platform;
using Xamarin.Forms;

namespace QuaveRa.Host.Droid
{
    /// <summary>The app-wide settings in the plain preferences file; the brand starts as "pguk", the build is a release build.</summary>
    public class AppWideSettingsProvider : IAppWideSettingsProvider, IUserSelectedGroupBrandProvider
    {
        private readonly HostPreferences _preferences = new HostPreferences("com.quavera.preferences0");

        public AppWideSettingsProvider()
        {
            if (UserSelectedGroupBrand is null)
            {
                UserSelectedGroupBrand = "pguk";
            }
        }

        public string BuildConfiguration => "Release";

        public string UserSelectedGroupBrand
        {
            get => _preferences.GetString(nameof(UserSelectedGroupBrand));
            set => _preferences.PutString(nameof(UserSelectedGroupBrand), value);
        }

        public string OutOfDateAppVersion
        {
            get => _preferences.GetString(nameof(OutOfDateAppVersion));
            set => _preferences.PutString(nameof(OutOfDateAppVersion), value);
        }

        public bool IsAppVersionOutOfDate
        {
            get => _preferences.GetBoolean(nameof(IsAppVersionOutOfDate));
            set => _preferences.PutBoolean(nameof(IsAppVersionOutOfDate), value);
        }
    }

    /// <summary>
    /// The device: an id made once and kept in the device's preferences (as AndroidId is), the package installed
    /// as version name "1.0.0" (the shared assembly's version) with version code 1 (Android's first), Android 13.
    /// </summary>
    public class AppDeviceService : IAppDeviceService
    {
        private readonly HostPreferences _device = new HostPreferences("device");

        public string GetDeviceId()
        {
            var id = _device.GetString("AndroidId");
            if (id == null)
            {
                id = Guid.NewGuid().ToString("N").Substring(0, 16);
                _device.PutString("AndroidId", id);
            }

            return id;
        }

        public string GetAppVersionName() => typeof(IAppDeviceService).Assembly.GetName().Version?.ToString(3);

        public string GetAppBuildId() => "1";

        public string GetOs() => "Android";

        public string GetOsVersion() => "Android 13";

        public string GetDeviceModel() => "QuaveRa Host";
    }

    /// <summary>
    /// The device's language (the process's UI culture) matched against the brand's cultures: the same culture,
    /// else the first of the same language, else the brand's first; the layout direction follows the culture.
    /// </summary>
    public class CultureService : CultureServiceBase
    {
        public CultureService(IGroupBrandsFeatureSwitches featureSwitches, IGroupBrandProvider groupBrandProvider)
            : base(featureSwitches, groupBrandProvider)
        {
        }

        public override string GetPreferredSupportedCulture()
        {
            var supported = GetSupportedCultures();
            var device = CultureInfo.CurrentUICulture;
            return supported.FirstOrDefault(c => string.Equals(c, device.Name, StringComparison.OrdinalIgnoreCase))
                   ?? supported.FirstOrDefault(c => new CultureInfo(c).TwoLetterISOLanguageName == device.TwoLetterISOLanguageName)
                   ?? supported.First();
        }

        protected override void SetCultureToPreferredCultureInternal(string preferredCultureCode)
        {
            Xamarin.Forms.Device.SetFlowDirection(new CultureInfo(preferredCultureCode).TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight);
        }
    }
}
