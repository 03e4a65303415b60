/*
 * PubSubEventArgs payload naming, by ExerciseId, the exercise to scroll to.
 */
namespace QuaveRa.App.Member.Shared.Events.TrainingPlans
{
    public class ScrollToExercise : PubSubEventArgs
    {
        public string ExerciseId { get; set; }
    }
}
