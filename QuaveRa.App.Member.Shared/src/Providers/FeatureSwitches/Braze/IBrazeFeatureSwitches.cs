/*
 * Groups content messaging switches: a nested Events subgroup, eleven Show flags for tiles, inbox
 * entry points and popup messages, and its own IsAnySwitchEnabled.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Braze
{
    public interface IBrazeFeatureSwitches : IGroupedFeatureSwitches
    {
        /// <summary>
        /// Events is itself a grouped switch set, with its own enabled flag, population and
        /// clearing members.
        /// </summary>
        IBrazeEventsFeatureSwitches Events { get; }

        bool ShowGymTile { get; }

        bool ShowHeroTile { get; }

        bool ShowInboxMenuItem { get; }

        bool ShowInboxTabButton { get; }

        bool ShowMemberTile { get; }

        bool ShowNotificationTile { get; }

        bool ShowPopupMessages { get; }

        bool ShowSupportTipsTile { get; }

        bool ShowNutritionTile { get; }

        bool ShowWorkoutsTile { get; }

        bool ShowHealthHeroTile { get; }

        bool IsAnySwitchEnabled { get; }
    }
}
