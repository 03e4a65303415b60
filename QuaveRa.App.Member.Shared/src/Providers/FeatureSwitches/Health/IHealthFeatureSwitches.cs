/*
 * One read-only boolean switch for the health area, under the grouped contract.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Health
{
    public interface IHealthFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowSubTab { get; }
    }
}
