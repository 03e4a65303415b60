/*
 * Root of the feature switch tree, keyed by top-level feature name. GetValue strips an optional
 * FS. prefix and splits the rest on dots. The first part picks the top-level Feature, and the
 * remaining parts are passed to that Feature's recursive check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.FeatureSwitchDefaults.DataModels;

namespace QuaveRa.App.Member.Shared.FeatureSwitchDefaults
{
    public class FeatureSwitchDefaults : Dictionary<string, Feature>, IFeatureSwitchDefaults
    {
        private const string FeatureSwitchPrefix = "FS.";

        public bool GetValue(string featureSwitchKey)
        {
            if (featureSwitchKey.StartsWith(FeatureSwitchPrefix))
            {
                featureSwitchKey = featureSwitchKey.Remove(0, FeatureSwitchPrefix.Length);
            }

            // For example, FS.Booking.Cancel becomes Booking.Cancel, then key Booking with
            // remaining keys [Cancel].
            string[] keys = featureSwitchKey.Split('.');

            string key = keys.First();

            keys = keys.Where(x => x != key).ToArray();

            // The indexer throws KeyNotFoundException for an unknown top-level name.
            return this[key].RecursiveCheckSwitchIsEnabled(keys, featureSwitchKey);
        }
    }
}
