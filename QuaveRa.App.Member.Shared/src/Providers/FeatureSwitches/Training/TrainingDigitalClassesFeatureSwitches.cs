/*
 * Resolves the eight digital classes switches beneath the caller's parent path. Each is read from
 * dynamic config on top of the static defaults and exposed as a property backed by the base cache.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training
{
    public class TrainingDigitalClassesFeatureSwitches : FeatureSwitchBase, ITrainingDigitalClassesFeatureSwitches
    {
        protected override string Parent => "DigitalClasses";
        /// <summary>
        /// Leaf names such as ShowTile, ShowSubTab and EnableFavourites also appear in sibling
        /// Training classes. Each instance has its own Switches dictionary, so they do not collide.
        /// </summary>
        public bool EnableNoGymClassesTile => GetSwitchValue("EnableNoGymClassesTile");
        public bool ShowFilterFAB => GetSwitchValue("ShowFilterFAB");
        public bool ShowNewCategory => GetSwitchValue("ShowNewCategory");
        public bool ShowPopularCategory => GetSwitchValue("ShowPopularCategory");
        public bool ShowSignatureCategory => GetSwitchValue("ShowSignatureCategory");
        public bool ShowSubTab => GetSwitchValue("ShowSubTab");
        public bool ShowTile => GetSwitchValue("ShowTile");
        public bool EnableFavourites => GetSwitchValue("EnableFavourites");

        public TrainingDigitalClassesFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                                     IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService,
                   featureSwitchDefaults)
        {
        }


        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // TrainingFeatureSwitches calls this with "Training", so the path is
            // {"Training","DigitalClasses"}. The dynamic gate key is then
            // "Training_DigitalClasses" and the static gate is "FS.Training.DigitalClasses".
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                // Each leaf is fetched separately and in turn. For example, "ShowFilterFAB" is
                // looked up as "Training_DigitalClasses_ShowFilterFAB" with
                // "FS.Training.DigitalClasses.ShowFilterFAB" as its static value. If the gate is
                // off, all eight read false.
                await ResolveDynamicFeatureSwitchValueAsync(parents, "EnableNoGymClassesTile");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowFilterFAB");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowNewCategory");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowPopularCategory");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowSignatureCategory");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowSubTab");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowTile");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "EnableFavourites");
            }
        }
    }
}
