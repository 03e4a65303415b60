/*
 * Breakdown item kinds: an exercise set or an interval.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum ExerciseBreakdownItemType
    {
        Set,
        Interval
    }
}
