/*
 * Pairs body part and workout identifiers with the zoned time the workout was favourited.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Training {
  public class IndividualWorkoutFavourite {
    #region Properties

    public string BodyPartId { get; set; }

    public string WorkoutId { get; set; }

    public ZonedDateTime FavouriteTimestamp { get; set; }

    #endregion
  }
}
