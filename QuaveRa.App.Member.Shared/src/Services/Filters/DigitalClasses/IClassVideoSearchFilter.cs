/*
 * Exposes class-video filter state as typed ListFilter dimensions: string equality for category,
 * instructor and equipment, enum options for difficulty, int ranges for duration, and bool options
 * for favourite and watched.
 */
using QuaveRa.App.Member.Shared.Models.Filter;

namespace QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses
{
    public interface IClassVideoSearchFilter : ISearchFilter
    {
        ListFilter<StringEqualFilterOption> Category { get; }

        ListFilter<EnumFilterOption<Enums.WorkoutDifficulty>> Difficulty { get; }

        ListFilter<RangeFilterOption<int>> Duration { get; }

        ListFilter<StringEqualFilterOption> Instructor { get; }

        ListFilter<StringEqualFilterOption> Equipment { get; }

        ListFilter<BoolFilterOption> Favourite { get; }

        ListFilter<BoolFilterOption> Watched { get; }
    }
}
