/*
 * Exposes the personal training switches, currently only ShowTile, under the "PersonalTraining"
 * parent. It relies on FeatureSwitchBase for looking up and resolving switch values.
 */
namespace QuaveRa.App.Member.Shared.PersonalTraining.FeatureSwitches
{
    using System.Threading.Tasks;
    using QuaveRa.App.Common.FeatureSwitchDefaults;
    using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
    using QuaveRa.App.Member.Shared.Services.Configuration;

    public class PersonalTrainingFeatureSwitches : FeatureSwitchBase, IPersonalTrainingFeatureSwitches
    {
        public PersonalTrainingFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        /// <summary>
        /// Parent name, used both as the dynamic-enablement key and as the scope when resolving
        /// each switch.
        /// </summary>
        protected override string Parent => "PersonalTraining";

        public bool ShowTile => GetSwitchValue(nameof(ShowTile));
        
        /// <summary>
        /// ShowTile is resolved from dynamic configuration only when the parent is dynamically
        /// enabled; otherwise nothing is resolved here.
        /// </summary>
        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTile));
            }
        }
    }
}
