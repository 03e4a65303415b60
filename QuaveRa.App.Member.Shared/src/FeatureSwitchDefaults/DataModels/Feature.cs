/*
 * A node of the feature switch tree that holds a parent on/off flag, named leaf switches and named
 * child features, with a lookup that consumes one key segment per level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.FeatureSwitchDefaults.DataModels
{
    public class Feature
    {
        public bool ParentSwitch { get; set; }

        public Dictionary<string, bool> Switches { get; set; }

        public Dictionary<string, Feature> SubFeatures { get; set; }

        /// <summary>
        /// Returns false as soon as a disabled node is reached. For example, keys [A, x] on an
        /// enabled node go to SubFeatures[A] with [x], and if A has no child x, A's Switches[x] is
        /// returned.
        /// </summary>
        public bool RecursiveCheckSwitchIsEnabled(string[] keys, string featureSwitchKey)
        {
            // The same as !ParentSwitch || keys.Length == 0, and it guarantees that keys is not
            // empty below.
            if ((!ParentSwitch) || (ParentSwitch && keys.Length == 0))
            {
                return ParentSwitch;
            }

            // Check subfeatures
            if (SubFeatures != null)
            {
                string subKey = keys.First();

                if (SubFeatures.TryGetValue(subKey, out var feature))
                {
                    var newKeys = keys.Where(x => x != subKey).ToArray();

                    return feature.RecursiveCheckSwitchIsEnabled(newKeys, featureSwitchKey);
                }
            }

            // Check switches
            if (Switches != null && keys.Length == 1)
            {
                // A single remaining key is read as a leaf switch, and the indexer throws
                // KeyNotFoundException when the switch is absent.
                return Switches[keys.First()];
            }

            // Reached when no child matches and either more than one key remains or Switches is
            // null.
            throw new InvalidOperationException($"Unable to match key: {featureSwitchKey}.");
        }
    }
}
