/*
 * Backs a test page that previews a streak tile built from fixed input values and a picker choice
 * of preliminary, unmaintained or maintained streak. Setting SelectedItem toggles the enable flags
 * for the inputs. LoadStreakTile parses the input strings, checks their order and sign, copies
 * them into bindable properties, and builds a StreakTileViewModel with the matching streak model
 * dated today. The new tile view model is initialised through OnNavigatedToAsync before it is
 * assigned to StreakTileViewModel, and that assignment raises the property change.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Managers;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Tiles;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Views;
using NodaTime.Extensions;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    public class StreaksTileTestPageViewModel : ViewModelBase
    {
        private readonly IViewModelBaseServices _baseViewModelServices;
        private readonly IDaysOfWeekFactory _daysOfWeekFactory;
        private readonly IStreakManager _streakManager;
        private string _selectedItem;
        /// <summary>
        /// These labels serve both as the picker texts and as the switch cases in SelectedItem and
        /// LoadStreakTile, so renaming one changes both.
        /// </summary>
        private const string PreliminaryStreak = "Preliminary Streak";
        private const string UnmaintainedStreak = "Unmaintained Streak";
        private const string MaintainedStreak = "Maintained Streak";

        public StreaksTileTestPageViewModel(IViewModelBaseServices baseViewModelServices, IDaysOfWeekFactory daysOfWeekFactory, IStreakManager streakManager) : base(baseViewModelServices)
        {
            _baseViewModelServices = baseViewModelServices;
            _daysOfWeekFactory = daysOfWeekFactory;
            _streakManager = streakManager;
            // This runs the SelectedItem setter. The backing field starts null, so the Preliminary
            // option passes the equality guard and IsGeneralStreakEnabled becomes false from the
            // start.
            SelectedItem = PickerOptions[0];

            OnHardwareBackButton = BackCommand;
            CloseCommand = HandledByPrismAsync(DefaultBackAsync);
            LoadStreaksTileCommand = HandledByPrismAsync(LoadStreakTile);
        }

        /// <summary>
        /// A new list is created on every read, and PickerOptions[0] is always Preliminary Streak.
        /// </summary>
        public List<string> PickerOptions => new List<string>
        {
            PreliminaryStreak,
            UnmaintainedStreak,
            MaintainedStreak
        };


        /// <summary>
        /// The inputs are fixed strings with no setter. With these defaults every check in
        /// LoadStreakTile passes: last 3 is below next 6, interval 3 is below next 6, and none is
        /// negative.
        /// </summary>
        public string InputLastMilestone { get; } = "3";

        public string InputStreakLength { get; } = "2";

        public string InputBarCurrentPosition { get; } = "1";

        public string InputNextMilestone { get; } = "6";

        public string InputIntervalBetweenMilestones { get; } = "3";

        public string InputDaysLeftToFinish { get; } = "4";

        private int _daysLeftToFinish;

        /// <summary>
        /// Like the other bindable properties below, the setter returns early on an equal value, so
        /// no change notification is raised.
        /// </summary>
        public int DaysLeftToFinish
        {
            get => _daysLeftToFinish;
            set
            {
                if (_daysLeftToFinish == value) return;
                _daysLeftToFinish = value;
                OnPropertyChanged(nameof(DaysLeftToFinish));
            }
        }

        private int _intervalBetweenMilestones;
        public int IntervalBetweenMilestones
        {
            get => _intervalBetweenMilestones;
            set
            {
                if (_intervalBetweenMilestones == value) return;
                _intervalBetweenMilestones = value;
                OnPropertyChanged(nameof(IntervalBetweenMilestones));
            }
        }

        private int _streakLength;
        public int StreakLength
        {
            get => _streakLength;
            set
            {
                if (_streakLength == value) return;
                _streakLength = value;
                OnPropertyChanged(nameof(StreakLength));
            }
        }

        private string _lastMilestoneText;
        public string LastMilestoneText
        {
            get => _lastMilestoneText;
            set
            {
                if (string.Equals(_lastMilestoneText, value, System.StringComparison.Ordinal)) return;
                _lastMilestoneText = value;
                OnPropertyChanged(nameof(LastMilestoneText));
            }
        }

        private string _nextMilestoneText;
        public string NextMilestoneText
        {
            get => _nextMilestoneText;
            set
            {
                if (string.Equals(_nextMilestoneText, value, System.StringComparison.Ordinal)) return;
                _nextMilestoneText = value;
                OnPropertyChanged(nameof(NextMilestoneText));
            }
        }

        private int _progressBarCurrentPosition;
        public int ProgressBarCurrentPosition
        {
            get => _progressBarCurrentPosition;
            set
            {
                if (_progressBarCurrentPosition == value) return;
                _progressBarCurrentPosition = value;
                OnPropertyChanged(nameof(ProgressBarCurrentPosition));
            }
        }

        private bool _isGeneralStreakEnabled = true;
        public bool IsGeneralStreakEnabled
        {
            get => _isGeneralStreakEnabled;
            set
            {
                if (_isGeneralStreakEnabled == value) return;
                _isGeneralStreakEnabled = value;
                OnPropertyChanged(nameof(IsGeneralStreakEnabled));
            }
        }

        private bool _canModifyDaysLeft = true;
        public bool CanModifyDaysLeft
        {
            get => _canModifyDaysLeft;
            set
            {
                if (_canModifyDaysLeft == value) return;
                _canModifyDaysLeft = value;
                OnPropertyChanged(nameof(CanModifyDaysLeft));
            }
        }

        private StreakTileViewModel _streakTileViewModel;
        public StreakTileViewModel StreakTileViewModel
        {
            get => _streakTileViewModel;
            set
            {
                if (Equals(_streakTileViewModel, value)) return;
                _streakTileViewModel = value;
                OnPropertyChanged(nameof(StreakTileViewModel));
            }
        }

        public ICommand LoadStreaksTileCommand { get; }

        /// <summary>
        /// The setter raises its own change notification only after the dependent flags have been
        /// updated.
        /// </summary>
        public string SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (string.Equals(_selectedItem, value, System.StringComparison.Ordinal)) return;

                _selectedItem = value;

                switch (value)
                {
                    case MaintainedStreak:
                    case UnmaintainedStreak:
                        // Within this case the result is false for Maintained Streak and true for
                        // Unmaintained Streak. The preliminary case leaves CanModifyDaysLeft at
                        // its previous value.
                        CanModifyDaysLeft = !SelectedItem.Equals(MaintainedStreak, System.StringComparison.InvariantCultureIgnoreCase);
                        IsGeneralStreakEnabled = true;
                        break;
                    case PreliminaryStreak:
                        IsGeneralStreakEnabled = false;
                        break;
                }
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Any input that fails to parse ends the method silently, before any property changes or
        /// any tile is built.
        /// </summary>
        public async Task LoadStreakTile()
        {
            if (!int.TryParse(InputIntervalBetweenMilestones, out var intervalBetweenMilestones)
                || !int.TryParse(InputLastMilestone, out var lastMilestoneNumber)
                || !int.TryParse(InputBarCurrentPosition, out var currentPosition)
                || !int.TryParse(InputStreakLength, out var streakLength)
                || !int.TryParse(InputDaysLeftToFinish, out var daysLeftToFinish)
                || !int.TryParse(InputNextMilestone, out var nextMilestoneNumber)) return;

            // Each check shows an error dialog and stops, so later checks run only once earlier
            // ones pass. For example, last 6 with next 3 stops here.
            if (!(lastMilestoneNumber < nextMilestoneNumber))
            {
                await PopupDialogService.ErrorAsync("start week must be less than end week");
                return;
            }

            if (!(intervalBetweenMilestones < nextMilestoneNumber))
            {
                await PopupDialogService.ErrorAsync("current position must be less than the end week and greater than or equal to start week.");
                return;
            }

            // Negative values for the interval, last milestone or next milestone are rejected.
            // Zero passes.
            if (!(intervalBetweenMilestones >= 0 && lastMilestoneNumber >= 0) || nextMilestoneNumber < 0)
            {
                await PopupDialogService.ErrorAsync("all numbers should be greater than 0");
                return;
            }

            // The bindable copies are set only after every check passes, so rejected input leaves
            // the previous values in place.
            IntervalBetweenMilestones = intervalBetweenMilestones;
            // Built from the raw input string, so "3" becomes "Week 3".
            LastMilestoneText = "Week " + InputLastMilestone;
            NextMilestoneText = "Week " + InputNextMilestone;
            StreakLength = streakLength;
            ProgressBarCurrentPosition = currentPosition;
            DaysLeftToFinish = daysLeftToFinish;

            // A fresh tile view model is created on each load, using the same services as this
            // page.
            var viewmodelToGenerate = new StreakTileViewModel(_baseViewModelServices, _daysOfWeekFactory, _streakManager);

            // The literals false, 3 and null, and today's date, do not come from the inputs.
            // currentPosition only feeds ProgressBarCurrentPosition and never reaches a streak
            // model.
            switch (SelectedItem)
            {
                case MaintainedStreak:
                    viewmodelToGenerate.Streak = new MaintainedStreak(
                        streakLength,
                        false,
                        lastMilestoneNumber,
                        nextMilestoneNumber,
                        3,
                        intervalBetweenMilestones,
                        NodaTime.LocalDate.FromDateTime(System.DateTime.Today),
                        null
                    );
                    break;

                case UnmaintainedStreak:
                    viewmodelToGenerate.Streak = new UnmaintainedStreak(
                        streakLength,
                        false,
                        lastMilestoneNumber,
                        nextMilestoneNumber,
                        daysLeftToFinish,
                        3,
                        intervalBetweenMilestones,
                        NodaTime.LocalDate.FromDateTime(System.DateTime.Today),
                        null
                    );
                    break;

                // The preliminary model takes neither the last milestone nor the interval.
                case PreliminaryStreak:
                    viewmodelToGenerate.Streak = new PreliminaryStreak(
                        streakLength,
                        nextMilestoneNumber,
                        daysLeftToFinish,
                        false,
                        NodaTime.LocalDate.FromDateTime(System.DateTime.Today),
                        null
                    );
                    break;
            }

            // Awaited before assignment, so the tile is already initialised when
            // StreakTileViewModel raises its change. Passing null gives the tile no navigation
            // parameters.
            await viewmodelToGenerate.OnNavigatedToAsync(null);
            StreakTileViewModel = viewmodelToGenerate;
        }
    }
}
