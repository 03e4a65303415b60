/*
 * Holds the filter page state for individual workouts as three groups of selectable options:
 * taken, favourite and difficulty. BuildAllFilters fills each group from the selections already
 * held by FilterService, then BuildFilter works out how many workouts the current choices would
 * leave. BuildFilter shares FilterService with the rest of the page: it resets it once to count
 * the baseline over Items, then resets it again and loads it with the chosen options to count
 * InitialItems. The select commands change one option and name the group that changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Attributes;
using Prism.Commands;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts;

namespace QuaveRa.App.Member.Shared.Views.Filters.IndividualWorkouts
{
    [ResourceClass(Category = "IndividualWorkoutsFilterPageText")]
    public class IndividualWorkoutsFilterPageViewModel : FilterViewModelBase<IIndividualWorkoutsFilterService, IndividualWorkoutSummary>
    {
        private string _pageTitle;
        private List<Models.Activities.FilterSelectionModel> _difficulty;
        private DelegateCommand<Models.Activities.FilterSelectionModel> _selectDifficultyCommand;
        private List<Models.Activities.FilterSelectionModel> _taken;
        private DelegateCommand<string> _selectTakenCommand;
        private Models.Activities.FilterSelectionModel _favourite;
        private DelegateCommand _selectFavouriteCommand;

        public IndividualWorkoutsFilterPageViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // Each command routes its argument to the private handler of the same group below.
            SelectDifficultyCommand = this.HandledByPrism<Models.Activities.FilterSelectionModel>(SelectDifficulty);
            SelectTakenCommand = this.HandledByPrism<string>(SelectTaken);
            SelectFavouriteCommand = HandledByPrism(SelectFavourite);
        }

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Ordinal comparison, so a null title equals a null value and raises no change
                // notification.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public List<Models.Activities.FilterSelectionModel> Difficulty 
        { 
            get => _difficulty; 
            set 
            { 
                // Lists compare by reference here, so each new list built by SetupDifficultyFilter
                // always replaces the old one and raises a change notification.
                if (Equals(Difficulty, value))
                {
                    return;
                }

                _difficulty = value;
                OnPropertyChanged(nameof(Difficulty));
            } 
        }

        /// <summary>
        /// Display name for the AbsoluteBeginner option. It is used only as the Name in
        /// SetupDifficultyFilter, like the three fields below.
        /// </summary>
        [ResourceString]
        private readonly string _difficultyAbsoluteBeginner;

        [ResourceString]
        private readonly string _difficultyBeginner;

        [ResourceString]
        private readonly string _difficultyIntermediate;

        [ResourceString]
        private readonly string _difficultyAdvanced;

        public DelegateCommand<Models.Activities.FilterSelectionModel> SelectDifficultyCommand
        {
            get => _selectDifficultyCommand;
            private set
            {
                if (Equals(SelectDifficultyCommand, value))
                {
                    return;
                }

                _selectDifficultyCommand = value;
                OnPropertyChanged(nameof(SelectDifficultyCommand));
            }
        }

        public List<Models.Activities.FilterSelectionModel> Taken 
        { 
            get => _taken; 
            set 
            { 
                if (Equals(Taken, value))
                {
                    return;
                }

                _taken = value;
                OnPropertyChanged(nameof(Taken));
            } 
        }

        public DelegateCommand<string> SelectTakenCommand
        {
            get => _selectTakenCommand;
            set
            {
                if (Equals(SelectTakenCommand, value))
                {
                    return;
                }

                _selectTakenCommand = value;
                OnPropertyChanged(nameof(SelectTakenCommand));
            }
        }

        public Models.Activities.FilterSelectionModel Favourite 
        { 
            get => _favourite; 
            set 
            { 
                if (Equals(_favourite, value))
                {
                    return;
                }

                _favourite = value;
                OnPropertyChanged(nameof(Favourite));
            } 
        }
        
        public DelegateCommand SelectFavouriteCommand
        {
            get => _selectFavouriteCommand;
            set
            {
                if (Equals(_selectFavouriteCommand, value))
                {
                    return;
                }

                _selectFavouriteCommand = value;
                OnPropertyChanged(nameof(SelectFavouriteCommand));
            }
        }
        
        protected override void BuildAllFilters()
        {
            // The three setups must run before BuildFilter, which reads Favourite.IsSelected and
            // the Taken and Difficulty lists. If Favourite were still null, that read would throw.
            SetupTakenFilter();
            SetupFavouriteFilter();
            SetupDifficultyFilter();

            BuildFilter();

            // Reset is offered as soon as any group has a selection. For example, a selected
            // Intermediate option alone makes this true.
            IsResetAvailable = Favourite.IsSelected || AnySelected(Taken) || AnySelected(Difficulty);
        }

        private void SetupDifficultyFilter()
        {
            Difficulty = new List<Models.Activities.FilterSelectionModel>
            {
                new Models.Activities.FilterSelectionModel
                {
                    // Each option's IsSelected is seeded from the service, so choices already in
                    // the filter show as ticked when the list is rebuilt. The list runs from
                    // AbsoluteBeginner to Advanced.
                    Name = _difficultyAbsoluteBeginner,
                    Item = WorkoutDifficulty.AbsoluteBeginner,
                    IsSelected = FilterService.ContainsDifficulty(WorkoutDifficulty.AbsoluteBeginner),
                },
                new Models.Activities.FilterSelectionModel
                {
                    Name = _difficultyBeginner,
                    Item = WorkoutDifficulty.Beginner,
                    IsSelected = FilterService.ContainsDifficulty(WorkoutDifficulty.Beginner),
                },
                new Models.Activities.FilterSelectionModel
                {
                    Name = _difficultyIntermediate,
                    Item = WorkoutDifficulty.Intermediate,
                    IsSelected = FilterService.ContainsDifficulty(WorkoutDifficulty.Intermediate),
                },
                new Models.Activities.FilterSelectionModel
                {
                    Name = _difficultyAdvanced,
                    Item = WorkoutDifficulty.Advanced,
                    IsSelected = FilterService.ContainsDifficulty(WorkoutDifficulty.Advanced),
                },
            };
        }

        private void SetupTakenFilter()
        {
            Taken = new List<Models.Activities.FilterSelectionModel>()
            {
                new Models.Activities.FilterSelectionModel()
                {
                    // Index 0 is the taken-true option and index 1 is taken-false. SelectTaken
                    // finds them by these positions, so the order must not change.
                    Item = true,
                    IsSelected = FilterService.ContainsTaken(true)
                },
                new Models.Activities.FilterSelectionModel()
                {
                    Item = false,
                    IsSelected = FilterService.ContainsTaken(false)
                }
            };
        }

        private void SetupFavouriteFilter()
        {
            // Favourite is a single option whose Item is always true. It is either on or off, not
            // a choice between values.
            Favourite = new Models.Activities.FilterSelectionModel
            {
                Item = true,
                IsSelected = FilterService.ContainsFavourite(true)
            };
        }

        protected override void OnApplyBaseFilter()
        {
            // ToList copies the result into a new list at this point. Later Reset or Add calls on
            // the service then leave InitialItems as it is, holding whatever the service's
            // criteria let through.
            InitialItems = FilterService.Apply(Items).ToList();
        }

        private void SelectDifficulty(Models.Activities.FilterSelectionModel option)
        {
            ToggleOption(option, nameof(Difficulty));
        }

        private void SelectTaken(string param)
        {
            // The command parameter is the option's position as text: "0" picks taken-true and "1"
            // picks taken-false. Text that is not a number makes int.Parse throw, and any index
            // other than 0 or 1 throws when the list is indexed.
            var index = int.Parse(param);

            // Radio button - clear any others first
            if (!Taken[index].IsSelected)
            {
                // When the option tapped is already selected, this is skipped. It then goes to
                // ToggleOption with the other option untouched.
                ClearSelected(Taken);
            }

            ToggleOption(Taken[index], nameof(Taken));
        }

        private void SelectFavourite()
        { 
            ToggleOption(Favourite, nameof(Favourite));
        }

        protected override void BuildFilter()
        {
            // These are the Item values of the selected options in each group, typed as the enum
            // or bool they were built with.
            var selectedDifficulties = GetSelected<WorkoutDifficulty>(Difficulty);
            var selectedTaken = GetSelected<bool>(Taken);

            // Base filter
            FilterService.Reset();

            // The baseline is counted over the full Items after a Reset. It is the largest figure
            // the page reports.
            var max = FilterService.Apply(Items).Count();

            // New filter result
            FilterService.Reset();

            // The count runs over InitialItems, not Items. For example, with Items at 40 and 12
            // favourites in InitialItems, selecting only Favourite gives Max 40 and Count 12.
            var count = FilterService.AddFavourite(Favourite.IsSelected)
                .AddTaken(selectedTaken)
                .AddDifficulties(selectedDifficulties)
                .Apply(InitialItems)
                .Count();

            FilterInfo = new FilterInfoModel { Max = max, Count = count };
        }
    }
}
