/*
 * Gives the milestones before and after a streak position; the previous one also reports whether
 * it is the first.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Milestones
{
    public interface IMilestoneCalculator
    {
        int? GetPreviousMilestone(int currentPosition, out bool isFirstMilestone);
        int? GetNextMilestone(int currentPosition);
    }
}
