/*
 * Filters a sequence of video items by seven criteria, each held in its own list filter. The
 * constructor and Reset create new list filters, and Clone copies them into a new instance. Apply
 * casts the input to VideoDataUI and chains one Where per criterion, so an item survives only if
 * every criterion accepts it. The chained queries are deferred and read the filter properties when
 * they are enumerated, not when Apply is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses;
using QuaveRa.App.Member.Shared.Extensions;

namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class ClassVideoSearchFilter : IClassVideoSearchFilter
    {
        public ClassVideoSearchFilter()
        {
            // Reset runs here so that every list filter property is non-null from construction on.
            Reset();
        }
        
        public ListFilter<StringEqualFilterOption> Category { get; private set; }
        public ListFilter<EnumFilterOption<WorkoutDifficulty>> Difficulty { get; private set; }
        public ListFilter<RangeFilterOption<int>> Duration { get; private set; }
        public ListFilter<StringEqualFilterOption> Instructor { get; private set; }
        public ListFilter<StringEqualFilterOption> Equipment { get; private set; }
        public ListFilter<BoolFilterOption> Favourite { get; private set; }
        public ListFilter<BoolFilterOption> Watched { get; private set; }

        /// <summary>
        /// Each list filter is replaced with a new instance rather than cleared. A query returned
        /// earlier by Apply and enumerated afterwards therefore sees the new filters, while code
        /// holding an old ListFilter reference keeps the old object.
        /// </summary>
        public void Reset()
        {
            Category = new ListFilter<StringEqualFilterOption>();
            Difficulty = new ListFilter<EnumFilterOption<WorkoutDifficulty>>();
            Duration = new ListFilter<RangeFilterOption<int>>();
            Instructor = new ListFilter<StringEqualFilterOption>();
            Equipment = new ListFilter<StringEqualFilterOption>();
            Favourite = new ListFilter<BoolFilterOption>();
            Watched = new ListFilter<BoolFilterOption>();
        }

        public ISearchFilter Clone()
        {
            // The parameterless constructor runs Reset first, then the initializer overwrites all
            // seven properties with the Clone results of this instance's filters.
            return new ClassVideoSearchFilter()
            {
                Category = this.Category.Clone(),
                Difficulty = this.Difficulty.Clone(),
                Duration = this.Duration.Clone(),
                Instructor = this.Instructor.Clone(),
                Equipment = this.Equipment.Clone(),
                Favourite = this.Favourite.Clone(),
                Watched = this.Watched.Clone(),
            };
        }

        public IEnumerable<object> Apply(IEnumerable<object> input)
        {
            // Cast throws InvalidCastException during enumeration, not here, if an element is not
            // a VideoDataUI.
            var filtered = input.Cast<VideoDataUI>();
            filtered = ApplyCategory(filtered);
            filtered = ApplyDifficulty(filtered);
            filtered = ApplyDuration(filtered);
            filtered = ApplyEquipment(filtered);
            filtered = ApplyInstructor(filtered);
            filtered = ApplyFavourite(filtered);
            filtered = ApplyWatched(filtered);
            return filtered;
        }

        public IEnumerable<VideoDataUI> ApplyFavourite(IEnumerable<VideoDataUI> input)
        {
            return input.Where(v => Favourite.IsInListOrAll(v.IsFavourite));
        }

        public IEnumerable<VideoDataUI> ApplyWatched(IEnumerable<VideoDataUI> input)
        {
            return input.Where(v => Watched.IsInListOrAll(v.IsViewed));
        }

        public IEnumerable<VideoDataUI> ApplyCategory(IEnumerable<VideoDataUI> input)
        {
            return input.Where(v => Category.IsInListOrAll(v.Categories()));
        }

        public IEnumerable<VideoDataUI> ApplyDifficulty(IEnumerable<VideoDataUI> input)
        {
            return input.Where(v => Difficulty.IsInListOrAll(v.Difficulty));
        }

        public IEnumerable<VideoDataUI> ApplyDuration(IEnumerable<VideoDataUI> input)
        {
            return input.Where(v => Duration.IsInListOrAll(v.DurationMinutes));
        }

        public IEnumerable<VideoDataUI> ApplyInstructor(IEnumerable<VideoDataUI> input)
        {
            return input.Where(v => Instructor.IsInListOrAll(v.Instructors()));
        }

        public IEnumerable<VideoDataUI> ApplyEquipment(IEnumerable<VideoDataUI> input)
        {
            // Equipment handles the Any and None types itself: Any keeps videos with at least one
            // equipment entry, None keeps those with none, and the filter's list is not consulted
            // in either case.
            if (Equipment.Type == ListFilterType.Any) return input.Where(v => v.Equipment().Any());
            if (Equipment.Type == ListFilterType.None) return input.Where(v => !v.Equipment().Any());
            
            // Any other filter type falls through to the shared list check on the video's
            // equipment.
            return input.Where(v => Equipment.IsInListOrAll(v.Equipment()));
        }
    }
}
