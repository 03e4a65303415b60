/*
 * Carries the data for opening a workout page: the workout, its type, and an optional
 * individual-workout summary and category.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class WorkoutPageParameters
    {
        public WorkoutUI Workout { get; set; }
        public TrainingWorkoutType WorkoutType { get; set; }

        public IndividualWorkoutSummary IndividualWorkoutSummary { get; set; }
        public FitnessTagData IndividualWorkoutCategory { get; set; }
    }
}
