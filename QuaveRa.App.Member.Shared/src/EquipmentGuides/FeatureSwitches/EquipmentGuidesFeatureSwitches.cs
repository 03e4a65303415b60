/*
 * Exposes the equipment guides feature switch as one ShowTile flag.
 * PopulateFeatureSwitchValuesAsync resolves ShowTile from dynamic configuration only when the
 * EquipmentGuides parent is dynamically enabled. Otherwise ShowTile reads whatever GetSwitchValue
 * in the base class yields, which is built from the config service and defaults.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.FeatureSwitches
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EquipmentGuidesFeatureSwitches : FeatureSwitchBase, IEquipmentGuidesFeatureSwitches
    {
        protected override string Parent => "EquipmentGuides";

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTile));
            }
        }

        public bool ShowTile => GetSwitchValue();

        public EquipmentGuidesFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                              IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }
    }
}
