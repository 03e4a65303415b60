/*
 * Resolves the individual workouts switches beneath the caller's parent path, each read from
 * dynamic config on top of the static defaults.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training
{
    public class TrainingIndividualWorkoutsFeatureSwitches : FeatureSwitchBase, ITrainingIndividualWorkoutsFeatureSwitches
    {
        protected override string Parent => "IndividualWorkouts";
        public bool ShowSubTab => GetSwitchValue("ShowSubTab");
        public bool ShowTile => GetSwitchValue("ShowTile");
        public bool EnableFavourites => GetSwitchValue("EnableFavourites");

        public TrainingIndividualWorkoutsFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                                         IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService,
                   featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // When called from TrainingFeatureSwitches, the path becomes
            // {"Training","IndividualWorkouts"}. The gate key is then
            // "Training_IndividualWorkouts" and a leaf key is, for example,
            // "Training_IndividualWorkouts_ShowTile".
            parents = AddSubFeatureToParentArray(Parent, parents);

            // When the gate is off, none of the three leaves is stored and all read false.
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowSubTab");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowTile");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "EnableFavourites");
            }
        }
    }
}
