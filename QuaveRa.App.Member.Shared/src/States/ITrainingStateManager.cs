/*
 * Read-mostly view of workout progress. It loads a workout by type and id and exposes the current
 * phase and exercise. It also advances through exercises or jumps to a week, day or exercise by
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;

namespace QuaveRa.App.Member.Shared.States
{
    public interface ITrainingStateManager
    {
        TrainingPlanWorkoutDataUI CurrentWorkout { get; }

        TrainingPlanExerciseSummaryDataUI CurrentExercise { get; }

        TrainingPlanPhaseDataUI CurrentPhase { get; }

        string CurrentExerciseId { get; }

        bool IsCurrentExerciseActive { get; }

        Task ClearState();

        Task<TrainingPlanWorkoutDataUI> GetWorkoutAsync(
            TrainingWorkoutType workoutType,
            string id,
            IEnumerable<TrainingPhasePosition> hidePhases = null);

        CurrentWorkoutState GetCurrentWorkoutState();

        Task<TrainingPlanExerciseDataUI> GetCurrentExerciseAsync();

        bool IsCurrentExerciseLast { get; }

        /// <summary>
        /// Completing and advancing are separate calls, and nothing here makes one imply the other,
        /// so callers that need both must make both.
        /// </summary>
        void SetCurrentExerciseComplete();

        void MoveOnToNextExercise();

        void SetCurrentWeek(string id);

        void SetCurrentDay(string id);

        void SetCurrentExercise(string id);
    }
}
