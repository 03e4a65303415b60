/*
 * Resolves the training plans switches beneath the caller's parent path, reading each from dynamic
 * config on top of the static defaults and exposing them through cached properties.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training
{
    public sealed class TrainingPlansFeatureSwitches : FeatureSwitchBase, ITrainingPlansFeatureSwitches
    {
        protected override string Parent => "Plans";
        public bool ShowFeedbackCategory => GetSwitchValue("ShowFeedbackCategory");
        public bool ShowNextWorkoutTile => GetSwitchValue("ShowNextWorkoutTile");
        public bool ShowSubTab => GetSwitchValue("ShowSubTab");
        public bool ShowTile => GetSwitchValue("ShowTile");

        public TrainingPlansFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                                         IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService,
                   featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // With parent "Training" the path is {"Training","Plans"}, giving the static gate
            // "FS.Training.Plans" and the dynamic gate "Training_Plans".
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                // Leaves are resolved one after another; for example, ShowNextWorkoutTile comes
                // from "Training_Plans_ShowNextWorkoutTile". If the gate is off, none is stored
                // and all four read false.
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowFeedbackCategory");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowNextWorkoutTile");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowSubTab");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowTile");
            }
        }
    }
}
