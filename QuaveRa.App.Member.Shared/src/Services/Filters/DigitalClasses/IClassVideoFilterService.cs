/*
 * Fluent filter builder for class videos. Each Add method returns the service so calls chain, each
 * Contains method tests whether a value is already selected, and Apply runs the selections over a
 * video sequence. The GetAvailable methods take a set of videos and return the difficulty,
 * instructor and equipment values found in them. The inherited IFilterService operations return
 * the base interface, so chaining after them needs that type or a cast.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Models.Video;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses
{
    public interface IClassVideoFilterService : IFilterService
    {
        /// <summary>
        /// Categories has a setter and can be replaced as a whole, unlike the other dimensions
        /// here, which are only added to.
        /// </summary>
        IList<CategoryDataUI> Categories { get; set; }

        bool ContainsCategory(string category);

        IClassVideoFilterService AddCategory(CategoryDataUI category);

        IClassVideoFilterService AddCategories(IEnumerable<CategoryDataUI> categories);

        bool ContainsDifficulty(WorkoutDifficulty difficulty);

        IClassVideoFilterService AddDifficulty(WorkoutDifficulty difficulty);

        IClassVideoFilterService AddDifficulties(IEnumerable<WorkoutDifficulty> difficulty);

        IList<WorkoutDifficulty> GetAvailableDifficulties(IEnumerable<VideoDataUI> videos);

        bool ContainsDuration(VideoDurationRange duration);

        IClassVideoFilterService AddDuration(VideoDurationRange duration);

        IClassVideoFilterService AddDurations(IEnumerable<VideoDurationRange> durations);

        bool ContainsInstructor(string instructor);

        IClassVideoFilterService AddInstructor(string instructor);

        IClassVideoFilterService AddInstructors(IEnumerable<string> instructors);

        IList<string> GetAvailableInstructors(IEnumerable<VideoDataUI> videos);

        bool ContainsEquipment(string equipment);

        IClassVideoFilterService AddEquipment(string equipment);

        /// <summary>
        /// The sequence overload keeps the singular name AddEquipment, unlike AddCategories or
        /// AddDurations.
        /// </summary>
        IClassVideoFilterService AddEquipment(IEnumerable<string> equipment);

        /// <summary>
        /// Equipment alone carries a ListFilterType, set fluently here and read back through
        /// EquipmentFilterType.
        /// </summary>
        IClassVideoFilterService SetEquipmentFilterType(ListFilterType type);

        ListFilterType EquipmentFilterType { get; }

        IList<string> GetAvailableEquipment(IEnumerable<VideoDataUI> videos);

        /// <summary>
        /// Favourite has only a single-value Add, while Watched has both a single and a sequence
        /// overload.
        /// </summary>
        bool ContainsFavourite(bool favourite);

        IClassVideoFilterService AddFavourite(bool favourite);

        bool ContainsWatched(bool watched);

        IClassVideoFilterService AddWatched(bool watched);

        IClassVideoFilterService AddWatched(IEnumerable<bool> watched);

        /// <summary>
        /// Apply takes and returns VideoDataUI sequences, whereas the GetAvailable methods return
        /// ILists of values.
        /// </summary>
        IEnumerable<VideoDataUI> Apply(IEnumerable<VideoDataUI> videos);
    }
}
