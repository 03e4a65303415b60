/*
 * Filter state for individual workouts as typed ListFilter dimensions: enum options for difficulty
 * and bool options for favourite and taken.
 */
using QuaveRa.App.Member.Shared.Models.Filter;

namespace QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts
{
    public interface IIndividualWorkoutsSearchFilter : ISearchFilter
    {
        ListFilter<EnumFilterOption<Enums.WorkoutDifficulty>> Difficulty { get; }

        ListFilter<BoolFilterOption> Favourite { get; }

        ListFilter<BoolFilterOption> Taken { get; }
    }
}
