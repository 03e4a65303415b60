/*
 * Turns the class-video filter service's stored selection into option lists the page binds to, and
 * turns the user's toggles back into that selection. BuildAllFilters creates every option group
 * from the service's current choices and from the videos in Items. The toggle commands pass the
 * tapped option and its group's property name to the base ToggleOption. BuildFilter rebuilds the
 * service's selection from the options and counts the matching videos. Difficulty and duration
 * labels come from the resource-string fields through DifficultyName and DurationName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses;

namespace QuaveRa.App.Member.Shared.Views.Filters.ClassVideo
{
    /// <summary>
    /// Filter screen of the digital classes (on-demand videos): favourites, watched or not,
    /// category, difficulty, duration, equipment and instructor. It works like the individual
    /// workouts filter: the digital classes page hands over its filter service and all videos,
    /// each toggle rebuilds the service's selection and shows how many videos match.
    /// </summary>
    [ResourceClass(Category = "ClassVideoFilterPageText")]
    public class ClassVideoFilterPageViewModel : FilterViewModelBase<IClassVideoFilterService, VideoDataUI>
    {
        /// <summary>
        /// Duration bands in minutes, both ends inclusive; the last one is open-ended.
        /// </summary>
        private static readonly (int Min, int Max)[] DurationBands = { (0, 15), (16, 30), (31, 45), (46, int.MaxValue) };

        private string _pageTitle;
        /// <summary>
        /// Favourite is a single option with Item set to true, not a list like the other groups.
        /// </summary>
        private FilterSelectionModel _favourite;
        private List<FilterSelectionModel> _watched;
        private List<FilterSelectionModel> _category;
        private List<FilterSelectionModel> _difficulty;
        private List<FilterSelectionModel> _duration;
        private List<FilterSelectionModel> _equipment;
        private List<FilterSelectionModel> _instructor;

        /// <summary>
        /// These labels are null as written and are marked ResourceString for the
        /// ClassVideoFilterPageText category. DifficultyName and DurationName return them.
        /// </summary>
        [ResourceString]
        private readonly string _difficultyAbsoluteBeginner = null;
        [ResourceString]
        private readonly string _difficultyBeginner = null;
        [ResourceString]
        private readonly string _difficultyIntermediate = null;
        [ResourceString]
        private readonly string _difficultyAdvanced = null;
        [ResourceString]
        private readonly string _durationUpTo15Minutes = null;
        [ResourceString]
        private readonly string _duration16To30Minutes = null;
        [ResourceString]
        private readonly string _duration31To45Minutes = null;
        [ResourceString]
        private readonly string _durationOver45Minutes = null;

        public ClassVideoFilterPageViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // This command takes no parameter and always toggles the one Favourite option.
            SelectFavouriteCommand = HandledByPrism(() => ToggleOption(Favourite, nameof(Favourite)));
            // Watched goes through SelectWatched instead of ToggleOption directly, because its two
            // options exclude each other.
            SelectWatchedCommand = this.HandledByPrism<string>(SelectWatched);
            SelectCategoryCommand = this.HandledByPrism<FilterSelectionModel>(option => ToggleOption(option, nameof(Category)));
            SelectDifficultyCommand = this.HandledByPrism<FilterSelectionModel>(option => ToggleOption(option, nameof(Difficulty)));
            SelectDurationCommand = this.HandledByPrism<FilterSelectionModel>(option => ToggleOption(option, nameof(Duration)));
            SelectEquipmentCommand = this.HandledByPrism<FilterSelectionModel>(option => ToggleOption(option, nameof(Equipment)));
            SelectInstructorCommand = this.HandledByPrism<FilterSelectionModel>(option => ToggleOption(option, nameof(Instructor)));
        }

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Ordinal comparison raises PropertyChanged only when the title text really
                // changes.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public FilterSelectionModel Favourite { get => _favourite; set { if (Equals(_favourite, value)) return; _favourite = value; OnPropertyChanged(nameof(Favourite)); } }

        /// <summary>
        /// List&lt;T&gt; does not override Equals, so these setters compare by reference. Each list
        /// freshly built in BuildAllFilters therefore raises PropertyChanged, even when its content
        /// matches the old list.
        /// </summary>
        public List<FilterSelectionModel> Watched { get => _watched; set { if (Equals(_watched, value)) return; _watched = value; OnPropertyChanged(nameof(Watched)); } }

        public List<FilterSelectionModel> Category { get => _category; set { if (Equals(_category, value)) return; _category = value; OnPropertyChanged(nameof(Category)); } }

        public List<FilterSelectionModel> Difficulty { get => _difficulty; set { if (Equals(_difficulty, value)) return; _difficulty = value; OnPropertyChanged(nameof(Difficulty)); } }

        public List<FilterSelectionModel> Duration { get => _duration; set { if (Equals(_duration, value)) return; _duration = value; OnPropertyChanged(nameof(Duration)); } }

        public List<FilterSelectionModel> Equipment { get => _equipment; set { if (Equals(_equipment, value)) return; _equipment = value; OnPropertyChanged(nameof(Equipment)); } }

        public List<FilterSelectionModel> Instructor { get => _instructor; set { if (Equals(_instructor, value)) return; _instructor = value; OnPropertyChanged(nameof(Instructor)); } }

        public DelegateCommand SelectFavouriteCommand { get; }

        public DelegateCommand<string> SelectWatchedCommand { get; }

        public DelegateCommand<FilterSelectionModel> SelectCategoryCommand { get; }

        public DelegateCommand<FilterSelectionModel> SelectDifficultyCommand { get; }

        public DelegateCommand<FilterSelectionModel> SelectDurationCommand { get; }

        public DelegateCommand<FilterSelectionModel> SelectEquipmentCommand { get; }

        public DelegateCommand<FilterSelectionModel> SelectInstructorCommand { get; }

        protected override void BuildAllFilters()
        {
            // Options are built from the service's stored selection, so reopening the screen keeps
            // earlier choices; BuildFilter then reads them back.
            Favourite = new FilterSelectionModel { Item = true, IsSelected = FilterService.ContainsFavourite(true) };

            // Index 0 is watched (true) and index 1 is not watched (false). SelectWatched parses
            // "0" and "1" into these positions, so reordering the list changes what those
            // parameters mean.
            Watched = new List<FilterSelectionModel>
            {
                new FilterSelectionModel { Item = true, IsSelected = FilterService.ContainsWatched(true) },
                new FilterSelectionModel { Item = false, IsSelected = FilterService.ContainsWatched(false) }
            };

            // When the service has no Categories, Category is set to null. Categories are matched
            // against the stored selection by Id.
            Category = FilterService.Categories?
                .Select(c => new FilterSelectionModel { Name = c.DisplayName, Item = c, IsSelected = FilterService.ContainsCategory(c.Id) })
                .ToList();

            Difficulty = FilterService.GetAvailableDifficulties(Items)
                .Select(d => new FilterSelectionModel { Name = DifficultyName(d), Item = d, IsSelected = FilterService.ContainsDifficulty(d) })
                .ToList();

            // Each band's Id is its upper bound. For example, (16, 30) gets Id 30 and the last
            // band gets int.MaxValue. The band's index picks its label, so index 3 falls through
            // to the over-45 label.
            Duration = DurationBands
                .Select((band, index) =>
                {
                    var range = new VideoDurationRange { Id = band.Max, Min = band.Min, Max = band.Max };
                    return new FilterSelectionModel { Name = DurationName(index), Item = range, IsSelected = FilterService.ContainsDuration(range) };
                })
                .ToList();

            // Equipment and instructor names serve both as the shown label and as the filter
            // value.
            Equipment = FilterService.GetAvailableEquipment(Items)
                .Select(e => new FilterSelectionModel { Name = e, Item = e, IsSelected = FilterService.ContainsEquipment(e) })
                .ToList();

            Instructor = FilterService.GetAvailableInstructors(Items)
                .Select(i => new FilterSelectionModel { Name = i, Item = i, IsSelected = FilterService.ContainsInstructor(i) })
                .ToList();

            // BuildFilter reads every option group, so it can only run once all of them have been
            // built.
            BuildFilter();

            // Reset is offered as soon as any single option is selected, including Favourite on
            // its own.
            IsResetAvailable = Favourite.IsSelected
                               || AnySelected(Watched)
                               || AnySelected(Category)
                               || AnySelected(Difficulty)
                               || AnySelected(Duration)
                               || AnySelected(Equipment)
                               || AnySelected(Instructor);
        }

        protected override void OnApplyBaseFilter()
        {
            // ToList fixes the result, so later changes to the service's selection do not alter
            // InitialItems.
            InitialItems = FilterService.Apply(Items).ToList();
        }

        protected override void BuildFilter()
        {
            // Max is the number of videos with no selection; Count those matching the selection.
            FilterService.Reset();
            // Max is the number of videos in Items that pass an emptied selection.
            var max = FilterService.Apply(Items).Count();

            // The second Reset clears the service first, so the selection is rebuilt from the
            // current options only and not added onto the previous one.
            FilterService.Reset();
            // The new selection is applied to InitialItems, not Items, so Count is taken from the
            // base-filtered list. The service keeps this selection after the method returns, and
            // BuildAllFilters reads it back through its Contains calls.
            var count = FilterService.AddFavourite(Favourite.IsSelected)
                .AddWatched(GetSelected<bool>(Watched))
                .AddCategories(GetSelected<CategoryDataUI>(Category))
                .AddDifficulties(GetSelected<WorkoutDifficulty>(Difficulty))
                .AddDurations(GetSelected<VideoDurationRange>(Duration))
                .AddEquipment(GetSelected<string>(Equipment))
                .AddInstructors(GetSelected<string>(Instructor))
                .Apply(InitialItems)
                .Count();

            // For example, 120 videos passing with no selection and 18 matching the chosen options
            // give Max 120 and Count 18.
            FilterInfo = new FilterInfoModel { Max = max, Count = count };
        }

        /// <summary>
        /// Watched and not watched exclude each other: the parameter is the option's index as text
        /// ("0" watched, "1" not watched).
        /// </summary>
        private void SelectWatched(string param)
        {
            // A parameter that is not a number makes int.Parse throw, and any index other than 0
            // or 1 fails on the Watched list.
            var index = int.Parse(param);

            // When the tapped option is not yet selected, both options are cleared first, so
            // selecting one cannot leave the other selected. Tapping the option that is already
            // selected skips the clearing and goes straight to ToggleOption.
            if (!Watched[index].IsSelected)
            {
                ClearSelected(Watched);
            }

            ToggleOption(Watched[index], nameof(Watched));
        }

        private string DifficultyName(WorkoutDifficulty difficulty)
        {
            switch (difficulty)
            {
                case WorkoutDifficulty.AbsoluteBeginner:
                    return _difficultyAbsoluteBeginner;
                case WorkoutDifficulty.Beginner:
                    return _difficultyBeginner;
                case WorkoutDifficulty.Intermediate:
                    return _difficultyIntermediate;
                case WorkoutDifficulty.Advanced:
                    return _difficultyAdvanced;
                default:
                    // A difficulty outside the four named ones is shown by its enum name.
                    return difficulty.ToString();
            }
        }

        private string DurationName(int bandIndex)
        {
            switch (bandIndex)
            {
                case 0:
                    return _durationUpTo15Minutes;
                case 1:
                    return _duration16To30Minutes;
                case 2:
                    return _duration31To45Minutes;
                default:
                    // Every index above 2 gets the over-45 label. DurationBands has four bands, so
                    // only index 3 reaches this branch.
                    return _durationOver45Minutes;
            }
        }
    }
}
