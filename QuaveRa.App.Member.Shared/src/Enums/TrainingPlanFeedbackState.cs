/*
 * Feedback on a training plan: still pending, good or bad.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum TrainingPlanFeedbackState
    {
        Pending,
        Good,
        Bad
    }
}
