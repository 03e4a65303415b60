/*
 * User attribute names for streak length and streak milestone, in snake_case.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownUserCustomAttributes
    {
        public const string StreakLength = "streak_length";

        public const string StreakMilestone = "streak_milestone";
    }
}
