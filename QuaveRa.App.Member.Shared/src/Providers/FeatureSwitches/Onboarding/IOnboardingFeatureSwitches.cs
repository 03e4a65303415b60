/*
 * Seven read-only boolean switches for onboarding tiles and pages, plus IsAnySwitchEnabled as a
 * summary value whose computation belongs to the implementation.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Onboarding
{
    public interface IOnboardingFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowBookInductionTile { get; }
        bool ShowDiscoverClassesTile { get; }
        bool ShowExploreClassesTile { get; }
        bool ShowGymEssentialsTile { get; }
        bool ShowProfilePage { get; }
        bool ShowSurveyPage { get; }
        bool ShowWelcomeTile { get; }

        bool IsAnySwitchEnabled { get; }
    }
}
