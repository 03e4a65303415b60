/*
 * Filters individual workout summaries by difficulty, favourite state and completion. Each
 * criterion goes through a ListFilter that passes everything until options are added. Reset
 * replaces all three with empty filters, and Clone copies them so the copy can be edited on its
 * own.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts;

namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public sealed class IndividualWorkoutsSearchFilter : IIndividualWorkoutsSearchFilter
    {

        public ListFilter<EnumFilterOption<WorkoutDifficulty>> Difficulty { get; private set; }
        public ListFilter<BoolFilterOption> Favourite { get; private set; }
        public ListFilter<BoolFilterOption> Taken { get; private set; }

        public IndividualWorkoutsSearchFilter()
        {
            Reset();
        }

        public void Reset()
        {
            Difficulty = new ListFilter<EnumFilterOption<WorkoutDifficulty>>();
            Favourite = new ListFilter<BoolFilterOption>();
            Taken = new ListFilter<BoolFilterOption>();
        }

        public ISearchFilter Clone()
        {
            return new IndividualWorkoutsSearchFilter
            {
                Difficulty = Difficulty.Clone(),
                Favourite = Favourite.Clone(),
                Taken = Taken.Clone(),
            };
        }
        
        /// <summary>
        /// Every input element must be an IndividualWorkoutSummary. Otherwise Cast throws
        /// InvalidCastException, but only when the result is enumerated. The three Where steps are
        /// lazy and read the filter properties only at enumeration time, so a Reset between Apply
        /// and enumeration changes the outcome. An item must pass all three steps, so their order
        /// does not change which items come back.
        /// </summary>
        public IEnumerable<object> Apply(IEnumerable<object> input)
        {
            var workout = input.Cast<IndividualWorkoutSummary>();
            workout = ApplyFavourite(workout);
            workout = ApplyTaken(workout);
            workout = ApplyDifficulty(workout);
            return workout;
        }

        private IEnumerable<IndividualWorkoutSummary> ApplyDifficulty(IEnumerable<IndividualWorkoutSummary> input)
        {
            return input.Where(v => Difficulty.IsInListOrAll(v.Difficulty));
        }
        private IEnumerable<IndividualWorkoutSummary> ApplyFavourite(IEnumerable<IndividualWorkoutSummary> input)
        {
            return input.Where(v => Favourite.IsInListOrAll(v.IsFavourite));
        }
        private IEnumerable<IndividualWorkoutSummary> ApplyTaken(IEnumerable<IndividualWorkoutSummary> input)
        {
            return input.Where(v => Taken.IsInListOrAll(v.IsCompleted));
        }
    }
}
