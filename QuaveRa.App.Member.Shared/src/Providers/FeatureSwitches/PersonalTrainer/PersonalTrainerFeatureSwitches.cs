/*
 * Reads the personal trainer tile switch from static defaults only, both when the object is
 * constructed and again when the provider's synchronous pass calls PopulateFeatureSwitchValues.
 */
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.PersonalTrainer
{
    public sealed class PersonalTrainerFeatureSwitches : FeatureSwitchBase, IPersonalTrainerFeatureSwitches
    {
        protected override string Parent => "PersonalTrainer";
        public bool ShowTile => GetSwitchValue("ShowTile");

        public PersonalTrainerFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                              IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            PopulateFeatureSwitchValues();
        }

        public override void PopulateFeatureSwitchValues(params string[] parents)
        {
            // Gate key is "FS.PersonalTrainer". When it is off, ShowTile is never stored and reads
            // false; the parents argument is ignored.
            if (IsEnabled(Parent))
            {
                ResolveFeatureSwitchValue(Parent, "ShowTile");
            }
        }
    }
}
