/*
 * Resolves the top-level Training switches and passes its own name down to three nested switch
 * objects, which build their keys beneath it. A single dynamic gate controls the whole tree. When
 * it is on, the three Training leaves are resolved first and then each child populates in turn;
 * when it is off, nothing under Training is refreshed. Clearing cascades the same way, since the
 * provider only reaches this top-level object.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training
{
    public sealed class TrainingFeatureSwitches : FeatureSwitchBase, ITrainingFeatureSwitches
    {
        protected override string Parent => "Training";
        public bool ShowActivitySummaryTile => GetSwitchValue("ShowActivitySummaryTile");
        public bool ShowSummaryOnActivityTile => GetSwitchValue("ShowSummaryOnActivityTile");
        public bool ShowTab => GetSwitchValue("ShowTab");
        public ITrainingDigitalClassesFeatureSwitches DigitalClasses { get; }
        public ITrainingIndividualWorkoutsFeatureSwitches IndividualWorkouts { get; }
        public ITrainingPlansFeatureSwitches Plans { get; }


        public TrainingFeatureSwitches(ITrainingDigitalClassesFeatureSwitches digitalClasses,
                                       ITrainingIndividualWorkoutsFeatureSwitches individualWorkouts,
                                       ITrainingPlansFeatureSwitches plans,
                                       IDynamicConfigService dynamicConfigService,
                                       IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            DigitalClasses = digitalClasses;
            IndividualWorkouts = individualWorkouts;
            Plans = plans;
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // Gate keys are "Training" dynamically and "FS.Training" statically. Any parents
            // passed in are ignored, and the path always starts at this object's own name.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, "ShowActivitySummaryTile");
                await ResolveDynamicFeatureSwitchValueAsync(Parent, "ShowTab");
                await ResolveDynamicFeatureSwitchValueAsync(Parent, "ShowSummaryOnActivityTile");
                // Children receive only "Training" and append their own names, for example
                // "Training_Plans_ShowTile".
                await DigitalClasses.PopulateFeatureSwitchValuesAsync(Parent);
                await IndividualWorkouts.PopulateFeatureSwitchValuesAsync(Parent);
                await Plans.PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();
            DigitalClasses.ClearInMemoryFeatureSwitches();
            IndividualWorkouts.ClearInMemoryFeatureSwitches();
            Plans.ClearInMemoryFeatureSwitches();
        }
    }
}
