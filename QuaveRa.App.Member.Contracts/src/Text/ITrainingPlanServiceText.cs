/*
 * Holds four settable strings, named as formats, for a workout's duration, energy, exercise count
 * and title.
 */
namespace QuaveRa.App.Member.Contracts.Text
{
    public interface ITrainingPlanServiceText
    {
        string WorkoutDurationFormat { get; set; }

        string WorkoutEnergyFormat { get; set; }

        string WorkoutExerciseCountFormat { get; set; }

        string WorkoutTitleFormat { get; set; }
    }
}
