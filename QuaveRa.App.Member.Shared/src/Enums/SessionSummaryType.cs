/*
 * Kinds of session summary, such as visits or workout time; None is zero.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum SessionSummaryType
    {
        None,
        GymVisits,
        GymActivities,
        TrainingWorkouts,
        WorkoutTime
    }
}
