/*
 * Backs a test page where streak values are typed in as text and applied on demand. The four
 * Input* properties hold the raw strings. The load command parses them and checks their order.
 * Only if every check passes does it publish Interval, CurrentPosition and the StartWeek/EndWeek
 * labels for the page to show. Each setter returns early on an equal value, so PropertyChanged is
 * raised only on a real change.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    public class StreaksProgressControlPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The four input defaults form a case that passes every check in LoadStreaks: start 3 &lt;
        /// end 6, position 1 &lt; 6, and none negative.
        /// </summary>
        private string _inputLastMilestone = "3";
        public string InputLastMilestone
        {
            get => _inputLastMilestone;
            set
            {
                if (string.Equals(_inputLastMilestone, value, StringComparison.Ordinal)) return;
                _inputLastMilestone = value;
                OnPropertyChanged(nameof(InputLastMilestone));
            }
        }

        private string _inputNextMilestone = "6";
        public string InputNextMilestone
        {
            get => _inputNextMilestone;
            set
            {
                if (string.Equals(_inputNextMilestone, value, StringComparison.Ordinal)) return;
                _inputNextMilestone = value;
                OnPropertyChanged(nameof(InputNextMilestone));
            }
        }

        private string _inputCurrentPosition = "1";
        public string InputCurrentPosition
        {
            get => _inputCurrentPosition;
            set
            {
                if (string.Equals(_inputCurrentPosition, value, StringComparison.Ordinal)) return;
                _inputCurrentPosition = value;
                OnPropertyChanged(nameof(InputCurrentPosition));
            }
        }

        private string _inputInterval = "4";
        public string InputInterval
        {
            get => _inputInterval;
            set
            {
                if (string.Equals(_inputInterval, value, StringComparison.Ordinal)) return;
                _inputInterval = value;
                OnPropertyChanged(nameof(InputInterval));
            }
        }

        /// <summary>
        /// Interval and CurrentPosition are written only by LoadStreaks after validation, so they
        /// stay 0 until the first successful load.
        /// </summary>
        private int _interval;
        public int Interval
        {
            get => _interval;
            set
            {
                if (_interval == value) return;
                _interval = value;
                OnPropertyChanged(nameof(Interval));
            }
        }

        private int _currentPosition;
        public int CurrentPosition
        {
            get => _currentPosition;
            set
            {
                if (_currentPosition == value) return;
                _currentPosition = value;
                OnPropertyChanged(nameof(CurrentPosition));
            }
        }

        /// <summary>
        /// StartWeek and EndWeek stay null until the first successful load sets them.
        /// </summary>
        private string _startWeek;
        public string StartWeek
        {
            get => _startWeek;
            set
            {
                if (string.Equals(_startWeek, value, StringComparison.Ordinal)) return;
                _startWeek = value;
                OnPropertyChanged(nameof(StartWeek));
            }
        }

        private string _endWeek;
        public string EndWeek
        {
            get => _endWeek;
            set
            {
                if (string.Equals(_endWeek, value, StringComparison.Ordinal)) return;
                _endWeek = value;
                OnPropertyChanged(nameof(EndWeek));
            }
        }

        private ICommand _loadStreaksCommand;
        public ICommand LoadStreaksCommand
        {
            get => _loadStreaksCommand;
            set
            {
                if (Equals(_loadStreaksCommand, value)) return;
                _loadStreaksCommand = value;
                OnPropertyChanged(nameof(LoadStreaksCommand));
            }
        }

        public StreaksProgressControlPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            // The hardware back button reuses the base BackCommand rather than CloseCommand.
            OnHardwareBackButton = BackCommand;

            CloseCommand = HandledByPrismAsync(DefaultBackAsync);
            // LoadStreaks runs through the same HandledByPrismAsync wrapper as CloseCommand.
            LoadStreaksCommand = HandledByPrismAsync(LoadStreaks);
        }

        private Task LoadStreaks()
        {

            // The last milestone is read as the start week and the next milestone as the end week.
            // If any of the four strings is not an integer, the method returns quietly with no
            // alert and leaves every output unchanged.
            if (!int.TryParse(InputCurrentPosition, out int position)
                || !int.TryParse(InputLastMilestone, out int startWeek)
                || !int.TryParse(InputInterval, out int interval)
                || !int.TryParse(InputNextMilestone, out int endWeek)) return Task.CompletedTask;

            // The checks run in order and the first failure shows its alert and stops. For
            // example, start 6 and end 6 fail here.
            if (!(startWeek < endWeek))
            {
                return DialogService.AlertAsync("start week must be less than end week");
            }

            // This compares the position only with the end week. Position 1 with end 6 passes.
            if (!(position < endWeek))
            {
                return DialogService.AlertAsync("current position must be less than the end week and greater than or equal to start week.");
            }

            // This rejects a negative position, start week or end week, while zero passes.
            if (!(position >= 0 && startWeek >= 0) || endWeek < 0)
            {
                return DialogService.AlertAsync("all numbers should be greater than 0");
                
            }

            // The interval is published as parsed, with no range check of its own.
            Interval = interval;
            CurrentPosition = position;
            // The labels are built from the raw input strings rather than the parsed numbers, so
            // "3" yields "Week 3".
            StartWeek = "Week " + InputLastMilestone;
            EndWeek = "Week " + InputNextMilestone;
            return Task.CompletedTask;
        }
    }
}
