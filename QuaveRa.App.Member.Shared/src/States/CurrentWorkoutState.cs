using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Services.Training;

namespace QuaveRa.App.Member.Shared.States
{
    /// <summary>
    /// The member's progress through the current workout: the exercises completed (by exercise
    /// id) and the exercise in progress.
    /// </summary>
    public class CurrentWorkoutState
    {
        public IDictionary<string, ExerciseReference> CompletedExerciseIds { get; set; } = new Dictionary<string, ExerciseReference>();

        public string CurrentExerciseId { get; set; }
    }
}
