/*
 * Builds and applies filter criteria for class videos. The Add methods put options into the base
 * service's current filter for category, difficulty, duration, instructor, equipment, favourite
 * and watched, and each returns the service so calls can be chained. The Contains methods check
 * whether an option is already set, and the GetAvailable methods derive the choices to offer from
 * a list of videos. Apply runs every filter held by the base service over the videos in turn, with
 * each filter receiving the previous filter's output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Models.Video;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses
{
    public class ClassVideoFilterService : BaseFilterService<IClassVideoSearchFilter>, IClassVideoFilterService
    {
        public IList<CategoryDataUI> Categories { get; set; }

        public bool ContainsCategory(string category)
            => Current.Category.Contains(category);

        public IClassVideoFilterService AddCategory(CategoryDataUI category)
        {
            // A null category is ignored; its Id serves as both the criterion and the option's
            // identity.
            if (category is null)
            {
                return this;
            }

            Current.Category.Add(new StringEqualFilterOption
            {
                Critera = category.Id,
                Id = category.Id,
            });

            return this;
        }

        public IClassVideoFilterService AddCategories(IEnumerable<CategoryDataUI> categories)
        {
            // A null collection adds nothing; the other plural Add methods follow the same
            // pattern.
            categories?.ForEach(c => AddCategory(c));

            return this;
        }

        public bool ContainsDifficulty(WorkoutDifficulty difficulty)
            => Current.Difficulty.Contains(difficulty);

        public IClassVideoFilterService AddDifficulty(WorkoutDifficulty difficulty)
        {
            AddDifficultyOption(Current.Difficulty, difficulty);

            return this;
        }

        public IClassVideoFilterService AddDifficulties(IEnumerable<WorkoutDifficulty> difficulty)
        {
            difficulty?.ForEach(d => AddDifficulty(d));

            return this;
        }

        /// <summary>
        /// Sorting before Distinct keeps the values ordered, because Distinct keeps first
        /// occurrences: difficulties 2, 0, 2 give 0, 2. A null videos argument throws.
        /// </summary>
        public IList<WorkoutDifficulty> GetAvailableDifficulties(IEnumerable<VideoDataUI> videos)
            => videos
                .OrderBy(o => o.Difficulty)
                .Select(s => s.Difficulty)
                .Distinct()
                .ToList();

        /// <summary>
        /// Matches on the range's Max, which is the value AddDuration stores as the option Id,
        /// while the range itself is kept as the criterion.
        /// </summary>
        public bool ContainsDuration(VideoDurationRange duration)
            => Current.Duration.Contains(duration.Max);

        public IClassVideoFilterService AddDuration(VideoDurationRange duration)
        {
            Current.Duration.Add(new RangeFilterOption<int>
            {
                Critera = duration,
                Id = duration.Max,
            });

            return this;
        }

        public IClassVideoFilterService AddDurations(IEnumerable<VideoDurationRange> durations)
        {
            durations?.ForEach(d => AddDuration(d));

            return this;
        }

        public bool ContainsInstructor(string instructor)
            => Current.Instructor.Contains(instructor);

        public IClassVideoFilterService AddInstructor(string instructor)
        {
            Current.Instructor.Add(new StringEqualFilterOption
            {
                Critera = instructor,
                Id = instructor,
            });
            return this;
        }

        public IClassVideoFilterService AddInstructors(IEnumerable<string> instructors)
        {
            instructors?.ForEach(i => AddInstructor(i));

            return this;
        }

        /// <summary>
        /// Flattens each video's instructors, removes duplicates, and sorts the result with the
        /// default string comparer.
        /// </summary>
        public IList<string> GetAvailableInstructors(IEnumerable<VideoDataUI> videos)
            => videos
                .SelectMany(s => s.Instructors())
                .Distinct()
                .OrderBy(s => s)
                .ToList();

        public bool ContainsEquipment(string equipment)
            => Current.Equipment.Contains(equipment);

        public IClassVideoFilterService AddEquipment(string equipment)
        {
            Current.Equipment.Add(new StringEqualFilterOption
            {
                Critera = equipment,
                Id = equipment,
            });
            return this;
        }

        public IClassVideoFilterService AddEquipment(IEnumerable<string> equipment)
        {
            equipment?.ForEach(i => AddEquipment(i));

            return this;
        }

        public IClassVideoFilterService SetEquipmentFilterType(ListFilterType type)
        {
            Current.Equipment.Type = type;

            return this;
        }

        public ListFilterType EquipmentFilterType
            => Current.Equipment.Type;

        public IList<string> GetAvailableEquipment(IEnumerable<VideoDataUI> videos)
            => videos
                .SelectMany(s => s.Equipment())
                .Distinct()
                .OrderBy(s => s)
                .ToList();

        public bool ContainsFavourite(bool favourite)
            => Current.Favourite.Contains(favourite);

        public IClassVideoFilterService AddFavourite(bool favourite)
        {
            AddFavouriteOption(Current.Favourite, favourite);

            return this;
        }

        public bool ContainsWatched(bool watched)
            => Current.Watched.Contains(watched);

        public IClassVideoFilterService AddWatched(bool watched)
        {
            Current.Watched.Add(new BoolFilterOption
            {
                Critera = watched,
                Id = watched,
            });

            return this;
        }

        public IClassVideoFilterService AddWatched(IEnumerable<bool> watched)
        {
            watched?.ForEach(i => AddWatched(i));

            return this;
        }

        protected override IClassVideoSearchFilter CreateFilter()
            => new ClassVideoSearchFilter();

        public IEnumerable<VideoDataUI> Apply(IEnumerable<VideoDataUI> items)
        {
            // Copying to a list enumerates the input once and gives each filter a concrete list; a
            // null input throws ArgumentNullException. The cast below binds Reverse to the LINQ
            // extension, so the filters run last-to-first without reordering Filters itself. Each
            // result is cast element by element to VideoDataUI, which throws if any element is
            // another type, and then becomes the next filter's input.
            var filteredList = items.ToList();
            ((IEnumerable<IClassVideoSearchFilter>)Filters)
                .Reverse()
                .ForEach(filter => filteredList = ((global::System.Collections.IEnumerable)filter.Apply(filteredList)).Cast<VideoDataUI>().ToList());

            // With no filters, this is an unchanged copy of the input.
            return filteredList;
        }
    }
}
