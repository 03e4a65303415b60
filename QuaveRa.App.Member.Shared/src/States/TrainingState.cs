/*
 * Holds the workout in progress, its week and day ids, and the phase and exercise indices.
 * CurrentPhase and CurrentExercise are looked up from those indices on every read. Changing
 * CurrentPhaseIndex therefore moves CurrentExercise into the new phase at the same exercise index.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Training;

namespace QuaveRa.App.Member.Shared.States
{
    /// <summary>
    /// The workout in progress, shared by the training pages (registered as a singleton).
    /// </summary>
    public class TrainingState : ITrainingState
    {
        public TrainingPlanWorkoutDataUI CurrentWorkout { get; set; }

        public string CurrentWeekId { get; set; }

        public string CurrentDayId { get; set; }

        /// <summary>
        /// The index within CurrentPhase's exercises, not across the whole workout.
        /// </summary>
        public int CurrentExerciseIndex { get; set; }

        public int CurrentPhaseIndex { get; set; }

        public IList<ExerciseReference> CompletedExercises { get; set; } = new List<ExerciseReference>();

        public ExerciseReference ActiveExercise { get; set; }

        /// <summary>
        /// Null when there is no workout or no phases, or when the index is out of range; with two
        /// phases, an index of 2 gives null.
        /// </summary>
        public TrainingPlanPhaseDataUI CurrentPhase =>
            CurrentWorkout?.Phases?.ElementAtOrDefault(CurrentPhaseIndex);

        public TrainingPlanExerciseSummaryDataUI CurrentExercise =>
            CurrentPhase?.Exercises?.ElementAtOrDefault(CurrentExerciseIndex);

        public TrainingWorkoutType CurrentWorkoutType { get; set; }
    }
}
