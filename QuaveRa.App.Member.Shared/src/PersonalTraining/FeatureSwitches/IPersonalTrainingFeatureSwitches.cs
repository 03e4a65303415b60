/*
 * Adds a ShowTile flag to the grouped feature switch base for personal training.
 */
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;

namespace QuaveRa.App.Member.Shared.PersonalTraining.FeatureSwitches
{
    public interface IPersonalTrainingFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
    }
}
