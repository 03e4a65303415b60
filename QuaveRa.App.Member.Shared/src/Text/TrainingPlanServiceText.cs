/*
 * Four resource-string format patterns used to describe a workout: its duration, energy, exercise
 * count and title.
 */
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Text
{
    public class TrainingPlanServiceText : ITrainingPlanServiceText
    {
        [ResourceString] public string WorkoutDurationFormat { get; set; }
        [ResourceString] public string WorkoutEnergyFormat { get; set; }
        [ResourceString] public string WorkoutExerciseCountFormat { get; set; }
        [ResourceString] public string WorkoutTitleFormat { get; set; }
    }
}
