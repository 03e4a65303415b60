/*
 * Exposes each Common switch as a property that looks up its key through the inherited
 * IsFeatureEnabled each time it is read.
 */
using QuaveRa.App.Common.FeatureSwitchDefaults;

namespace QuaveRa.App.Common.Services
{
    /// <summary>
    /// The "Common" switches, read from the feature switch defaults under "FS.Common.&lt;Name&gt;".
    /// Creating it also hands the defaults to the static FeatureSwitchService checks.
    /// </summary>
    public class CommonFeatureSwitchService : FeatureSwitchService, ICommonFeatureSwitchService
    {
        /// <summary>
        /// Every key is this prefix plus a name, mostly the property's own name via nameof. So
        /// EnableTrackingLog reads "FS.Common.EnableTrackingLog", and renaming a property changes
        /// the key it reads.
        /// </summary>
        private const string Parent = "FS.Common.";

        /// <summary>
        /// These keys are public so other code can name the same keys; the two properties that use
        /// them read exactly these strings.
        /// </summary>
        public const string EnableInteractionTrackingConfig = Parent + nameof(EnableInteractionTracking);
        public const string EnableErrorTrackingConfig = Parent + nameof(EnableErrorTracking);
        /// <summary>
        /// This is only a key: no property here reads it, and unlike its neighbours it spells the
        /// name as a literal.
        /// </summary>
        public const string EnableDataTracking = Parent + "EnableDataTracking";

        public CommonFeatureSwitchService(IFeatureSwitchDefaults featureSwitchDefaults)
            : base(featureSwitchDefaults)
        {
        }

        public bool EnableTrackingLog => IsFeatureEnabled(Parent + nameof(EnableTrackingLog));

        public bool EnableViewTracking => IsFeatureEnabled(Parent + nameof(EnableViewTracking));

        public bool EnableStateTracking => IsFeatureEnabled(Parent + nameof(EnableStateTracking));

        public bool EnablePushNotificationTracking => IsFeatureEnabled(Parent + nameof(EnablePushNotificationTracking));

        public bool EnableInteractionTracking => IsFeatureEnabled(EnableInteractionTrackingConfig);

        public bool EnableCommandTracking => IsFeatureEnabled(Parent + nameof(EnableCommandTracking));

        public bool EnableErrorTracking => IsFeatureEnabled(EnableErrorTrackingConfig);

        public bool EnableBrowserUrlTracking => IsFeatureEnabled(Parent + nameof(EnableBrowserUrlTracking));

        public bool EnablePushNotifications => IsFeatureEnabled(Parent + nameof(EnablePushNotifications));

        public bool ShowPushNotificationDebugInfo => IsFeatureEnabled(Parent + nameof(ShowPushNotificationDebugInfo));

        public bool ShowEmbeddedBrowserUrl => IsFeatureEnabled(Parent + nameof(ShowEmbeddedBrowserUrl));

        public bool AlertOnTranslationErrors => IsFeatureEnabled(Parent + nameof(AlertOnTranslationErrors));
    }
}
