/*
 * A feature switch group with one flag that controls the equipment guides tile.
 */
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.FeatureSwitches
{
    public interface IEquipmentGuidesFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
    }
}
