/*
 * Carries the finished workout's data to the completion page.
 */
namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class WorkoutCompletePageParameters
    {
        public TrainingPlanWorkoutDataUI Workout { get; set; }
    }
}
