/*
 * Answers feature-switch queries through a static method. That method uses the
 * IFeatureSwitchDefaults last given to any constructor.
 */
using QuaveRa.App.Common.FeatureSwitchDefaults;

namespace QuaveRa.App.Common.Services
{
    public class FeatureSwitchService
    {
        /// <summary>
        /// This field is static, so each new instance replaces the source for every
        /// IsFeatureEnabled caller. While it is null, a fixed fallback applies: only the three
        /// tracking switches listed below return true.
        /// </summary>
        private static IFeatureSwitchDefaults _featureSwitchDefaults;

        public FeatureSwitchService(IFeatureSwitchDefaults featureSwitchDefaults)
        {
            _featureSwitchDefaults = featureSwitchDefaults;
        }

        public static bool IsFeatureEnabled(string feature)
        {
            if (_featureSwitchDefaults == null)
            {
                switch (feature)
                {
                    case "FS.Common.EnablePerformanceTracking":
                    case "FS.Common.EnablePushNotificationTracking":
                    case "FS.Common.EnableStateTracking":
                        return true;
                    default:
                        return false;
                }
            }
            else
                return _featureSwitchDefaults.GetValue(feature);
        }
    }
}
