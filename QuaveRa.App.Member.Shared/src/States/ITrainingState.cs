/*
 * Mutable position within a workout: the workout, week, day, phase and exercise indexes, the
 * completed exercises and the active one.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Training;

namespace QuaveRa.App.Member.Shared.States
{
    public interface ITrainingState
    {
        TrainingPlanWorkoutDataUI CurrentWorkout { get; set; }

        string CurrentWeekId { get; set; }

        string CurrentDayId { get; set; }

        int CurrentExerciseIndex { get; set; }

        int CurrentPhaseIndex { get; set; }

        IList<ExerciseReference> CompletedExercises { get; set; }

        ExerciseReference ActiveExercise { get; set; }

        /// <summary>
        /// Only these two are get-only, so callers change position through the settable indexes and
        /// the workout.
        /// </summary>
        TrainingPlanPhaseDataUI CurrentPhase { get; }

        TrainingPlanExerciseSummaryDataUI CurrentExercise { get; }

        TrainingWorkoutType CurrentWorkoutType { get; set; }
    }
}
