/*
 * Completion bands for a workout: all exercises, at least two thirds, or less.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum WorkoutCompletionLevel
    {
        AllExercisesComplete,
        TwoThirdsOrMoreComplete,
        LessThanTwoThirdsComplete
    }
}
