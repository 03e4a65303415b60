/*
 * One read-only boolean switch for the personal-trainer tile.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.PersonalTrainer
{
    public interface IPersonalTrainerFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
    }
}
