/*
 * Filters individual workout summaries by difficulty, favourite and taken. The Add methods write
 * options into the top layer of the base class's stack, and the Contains methods read only that
 * layer. Apply passes the workouts through every layer in turn, base layers first, each layer's
 * output feeding the next.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Models.Training;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts
{
    /// <summary>
    /// Filters individual workouts by difficulty, favourite and taken, in the same layered way as
    /// the class video filter.
    /// </summary>
    public class IndividualWorkoutsFilterService : BaseFilterService<IIndividualWorkoutsSearchFilter>, IIndividualWorkoutsFilterService
    {
        /// <summary>
        /// Only Current is checked, so options held in base layers laid down by an earlier Push are
        /// not seen here.
        /// </summary>
        public bool ContainsDifficulty(WorkoutDifficulty difficulty)
            => Current.Difficulty.Contains(difficulty);

        public IIndividualWorkoutsFilterService AddDifficulty(WorkoutDifficulty difficulty)
        {
            // AddDifficultyOption skips WorkoutDifficulty.Unknown, so AddDifficulty(Unknown)
            // leaves the filter as it was.
            AddDifficultyOption(Current.Difficulty, difficulty);

            return this;
        }

        public IIndividualWorkoutsFilterService AddDifficulties(IEnumerable<WorkoutDifficulty> difficulty)
        {
            // A null sequence adds nothing; ForEach here is the Xamarin.Forms.Internals extension.
            difficulty?.ForEach(d => AddDifficulty(d));

            return this;
        }

        public bool ContainsFavourite(bool favourite)
            => Current.Favourite.Contains(favourite);

        public IIndividualWorkoutsFilterService AddFavourite(bool favourite)
        {
            // AddFavourite(false) records nothing, because AddFavouriteOption keeps only true.
            AddFavouriteOption(Current.Favourite, favourite);

            return this;
        }

        public bool ContainsTaken(bool taken)
            => Current.Taken.Contains(taken);

        public IIndividualWorkoutsFilterService AddTaken(bool taken)
        {
            // Both true and false are stored, so AddTaken(true) followed by AddTaken(false) holds
            // two options.
            AddBoolOption(Current.Taken, taken);

            return this;
        }

        public IIndividualWorkoutsFilterService AddTaken(IEnumerable<bool> taken)
        {
            taken?.ForEach(t => AddTaken(t));

            return this;
        }

        protected override IIndividualWorkoutsSearchFilter CreateFilter()
            => new IndividualWorkoutsSearchFilter();

        public IEnumerable<IndividualWorkoutSummary> Apply(IEnumerable<IndividualWorkoutSummary> workouts)
        {
            // The workouts are listed once as objects for the layers' Apply, and each pass is
            // turned into a list so the next layer gets a fixed sequence.
            IEnumerable<object> filtered = workouts.ToList();
            foreach (var filter in Filters)
            {
                filtered = filter.Apply(filtered).ToList();
            }

            // Cast gives back the summary type for the items the last layer returned.
            return filtered.Cast<IndividualWorkoutSummary>();
        }
    }
}
