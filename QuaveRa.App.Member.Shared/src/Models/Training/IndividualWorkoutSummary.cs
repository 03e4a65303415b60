/*
 * Carries one workout's display data (counts, duration, difficulty, body parts) plus completion
 * and favourite flags, and declares a property change event for binding.
 */
using System.Collections.Generic;
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Enums;
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Training {
    public sealed class IndividualWorkoutSummary : INotifyPropertyChanged {
        #region Properties

        public string BodyPartId { get; set; }

        public string WorkoutId { get; set; }

        public int TotalExercises { get; set; }

        public int AverageKiloCalories { get; set; }

        public string WorkoutName { get; set; }

        public IList<string> BodyParts { get; set; }

        public int DurationInMinutes { get; set; }

        public WorkoutDifficulty Difficulty { get; set; }

        public bool IsCompleted { get; set; }

        public bool IsFavourite { get; set; }

        /// <summary>
        /// Nullable, unlike the favourite record's timestamp, so a summary may carry no favourite
        /// time; nothing here keeps it in step with IsFavourite.
        /// </summary>
        public ZonedDateTime? FavouriteTimestamp { get; set; }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
