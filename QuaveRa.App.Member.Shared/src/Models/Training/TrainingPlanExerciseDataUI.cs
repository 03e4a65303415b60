using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// An exercise with its steps and sets (mapped from TrainingPlanExerciseData); the training
    /// state manager adds the breakdown the exercise page steps through, the instructions and the
    /// exercise's number in its phase.
    /// </summary>
    public class TrainingPlanExerciseDataUI
    {
        public string Id { get; set; }

        public int Position { get; set; }

        public string Name { get; set; }

        public int DurationInSeconds { get; set; }

        public string SmallGifUrl { get; set; }

        public string LargeGifUrl { get; set; }

        public bool IsInterval { get; set; }

        public bool IsTimedExercise { get; set; }

        public string EquipmentName { get; set; }

        public List<StepDataUI> Steps { get; set; }

        public List<SetDataUI> Sets { get; set; }

        public ExerciseBreakdown Breakdown { get; set; }

        public ExerciseInstructions Instructions { get; set; }

        public int OrderNumber { get; set; }
    }
}
