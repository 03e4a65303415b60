/*
 * Resolves named on/off switches for one feature group and caches them in memory. Subclasses call
 * the Resolve methods from their Populate overrides. Each call builds a dotted key prefixed with
 * "FS" to look up the static default. For dynamic resolution it also builds an underscore-joined
 * key, which is looked up together with that static value. Results are stored in Switches under
 * the last name of the path. Subclass properties read them back through GetSwitchValue, which
 * yields false for anything not yet resolved or since cleared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches
{
    public abstract class FeatureSwitchBase : IGroupedFeatureSwitches
    {
        private readonly IFeatureSwitchDefaults _featureSwitchDefaults;
        private readonly IDynamicConfigService _dynamicConfigService;

        /// <summary>
        /// Null unless overridden; each subclass sets its own segment of the key path here.
        /// </summary>
        protected virtual string Parent { get; } = null;

        /// <summary>
        /// Keyed by the final path segment only, so if one instance resolves two paths ending in
        /// the same name, the later value wins.
        /// </summary>
        protected Dictionary<string, bool> Switches = new Dictionary<string, bool>();
        public bool IsAnySwitchEnabled => Switches.ContainsValue(true);

        protected FeatureSwitchBase(IDynamicConfigService dynamicConfigService,
                                    IFeatureSwitchDefaults featureSwitchDefaults)
        {
            _dynamicConfigService = dynamicConfigService;
            _featureSwitchDefaults = featureSwitchDefaults;
        }

        public virtual void PopulateFeatureSwitchValues(params string[] parents)
        {
        }

        public virtual async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// args must hold at least one name because Last() supplies the cache key; an empty args
        /// array makes Last() throw.
        /// </summary>
        protected void ResolveFeatureSwitchValue(string parent, params string[] args)
        {
            Switches[args.Last()] = IsEnabled(parent, args);
        }

        protected async Task ResolveDynamicFeatureSwitchValueAsync(string parent, params string[] args)
        {
            Switches[args.Last()] = await IsDynamicallyEnabledAsync(parent, args);
        }

        protected void ResolveFeatureSwitchValue(string[] parents, params string[] args)
        {
            Switches[args.Last()] = IsEnabled(parents, args);
        }

        protected async Task ResolveDynamicFeatureSwitchValueAsync(string[] parents, params string[] args)
        {
            Switches[args.Last()] = await IsDynamicallyEnabledAsync(parents, args);
        }

        /// <summary>
        /// Example: parent "Training" with args {"ShowTab"} gives "FS.Training.ShowTab". With no
        /// args the key is just "FS.Training", which subclasses use as a group gate.
        /// </summary>
        protected bool IsEnabled(string parent, params string[] args)
        {

            var sb = new StringBuilder("FS." + parent);

            foreach (var variable in args)
            {
                sb.Append("." + variable);
            }

            return _featureSwitchDefaults.GetValue(sb.ToString());
        }

        protected bool IsEnabled(string[] parents, params string[] args)
        {
            var sb = new StringBuilder("FS");

            foreach (var parent in parents)
            {
                sb.Append("." + parent);
            }

            foreach (var variable in args)
            {
                sb.Append("." + variable);
            }

            return _featureSwitchDefaults.GetValue(sb.ToString());
        }

        protected async Task<bool> IsDynamicallyEnabledAsync(string parent, params string[] args)
        {
            var defaultValue = IsEnabled(parent, args);
            // The dynamic key drops the FS prefix and joins with underscores, so "Training" with
            // {"ShowTab"} becomes "Training_ShowTab". It is looked up together with the static
            // value computed above.
            var featureSwitch = new StringBuilder(parent);

            foreach (var arg in args)
            {
                featureSwitch.Append("_" + arg);
            }

            return await _dynamicConfigService.GetValue(featureSwitch.ToString(), defaultValue);
        }

        protected async Task<bool> IsDynamicallyEnabledAsync(string[] parents,
                                                             params string[] args)
        {
            var defaultValue = IsEnabled(parents, args);
            // Example: parents {"Training","Plans"} with args {"ShowTile"} gives
            // "Training_Plans_ShowTile" here and "FS.Training.Plans.ShowTile" for the static
            // value.
            var featureSwitch = new StringBuilder(string.Join("_", parents));

            foreach (var arg in args)
            {
                featureSwitch.Append("_" + arg);
            }

            return await _dynamicConfigService.GetValue(featureSwitch.ToString(), defaultValue);
        }

        /// <summary>
        /// Returns a new array with sub at the end: {"SocialMedia"} plus "Facebook" gives
        /// {"SocialMedia","Facebook"}, and an empty parents array gives {"Facebook"}.
        /// </summary>
        protected string[] AddSubFeatureToParentArray(string sub,
                                                      params string[] parents)
        {
            return parents.Append(sub).ToArray();
        }

        /// <summary>
        /// A missing key yields false, so every switch reads as off until it is resolved. If no
        /// argument is given, the calling member's name becomes the key.
        /// </summary>
        protected bool GetSwitchValue([System.Runtime.CompilerServices.CallerMemberName] string key = null)
        {
            return Switches.TryGetValue(key, out var value) && value;
        }

        public virtual void ClearInMemoryFeatureSwitches()
        {
            Switches.Clear();
        }
    }
}
