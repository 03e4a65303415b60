/*
 * Data holder that points to one exercise by workout type plus week, day and exercise ids.
 */
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Services.Training
{
    public class ExerciseReference
    {
        public TrainingWorkoutType WorkoutType { get; set; }

        public string WeekId { get; set; }

        public string DayId { get; set; }

        public string ExerciseId { get; set; }
    }
}
