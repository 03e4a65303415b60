/*
 * Checks that CommonFeatureSwitchService reads each common switch from an injected defaults source
 * under its FS.Common key, and that the static FeatureSwitchService.IsFeatureEnabled follows the
 * defaults of the most recently built service.
 */
using System.Collections.Generic;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Common.Services;
using Xunit;

namespace QuaveRa.Tests.AppCommon
{
    // FeatureSwitchService keeps the newest defaults in a static field, so these tests run one
    // at a time.
    [Collection(nameof(FeatureSwitchTests))]
    public class FeatureSwitchTests
    {
        /// <summary>
        /// Fake defaults source: records every key asked for, in order, and answers false for any
        /// key it was not given.
        /// </summary>
        private sealed class Defaults : IFeatureSwitchDefaults
        {
            private readonly Dictionary<string, bool> _values;
            public readonly List<string> Asked = new List<string>();

            public Defaults(Dictionary<string, bool> values) => _values = values;

            public bool GetValue(string featureSwitchKey)
            {
                Asked.Add(featureSwitchKey);
                return _values.TryGetValue(featureSwitchKey, out var value) && value;
            }
        }

        [Fact]
        public void Common_switches_are_read_from_their_FS_Common_keys()
        {
            var defaults = new Defaults(new Dictionary<string, bool>
            {
                ["FS.Common.EnableViewTracking"] = true,
                ["FS.Common.AlertOnTranslationErrors"] = true,
                ["FS.Common.EnableErrorTracking"] = true,
            });

            var switches = new CommonFeatureSwitchService(defaults);

            Assert.True(switches.EnableViewTracking);
            Assert.True(switches.AlertOnTranslationErrors);
            Assert.True(switches.EnableErrorTracking);
            Assert.False(switches.EnableStateTracking);
            Assert.False(switches.ShowPushNotificationDebugInfo);
            // The list holds exactly these five keys, once each and in this order, so by the time
            // of this check the service has asked for nothing else and asked for no key twice.
            Assert.Equal(new[]
            {
                "FS.Common.EnableViewTracking", "FS.Common.AlertOnTranslationErrors", "FS.Common.EnableErrorTracking",
                "FS.Common.EnableStateTracking", "FS.Common.ShowPushNotificationDebugInfo"
            }, defaults.Asked);
        }

        [Fact]
        public void Static_checks_follow_the_defaults_of_the_newest_switch_service()
        {
            // The instance is thrown away at once; only building it matters, since that is what
            // makes its defaults the ones the static check reads.
            new CommonFeatureSwitchService(new Defaults(new Dictionary<string, bool> { ["FS.Common.EnablePerformanceTracking"] = false }));
            Assert.False(FeatureSwitchService.IsFeatureEnabled("FS.Common.EnablePerformanceTracking"));

            new CommonFeatureSwitchService(new Defaults(new Dictionary<string, bool> { ["FS.Common.EnablePerformanceTracking"] = true }));
            Assert.True(FeatureSwitchService.IsFeatureEnabled("FS.Common.EnablePerformanceTracking"));
            // EnableDataTracking is not in the second dictionary, so the fake answers false for
            // it.
            Assert.False(FeatureSwitchService.IsFeatureEnabled(CommonFeatureSwitchService.EnableDataTracking));
        }
    }
}
