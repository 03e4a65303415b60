
/*
 * Holds the body part and workout identifiers that together name one completed workout.
 */
namespace QuaveRa.App.Member.Shared.Models.Training {
    public sealed class IndividualWorkoutCompletion {
        #region Properties

        public string BodyPartId { get; set; }

        public string WorkoutId { get; set; }

        #endregion
    }
}
