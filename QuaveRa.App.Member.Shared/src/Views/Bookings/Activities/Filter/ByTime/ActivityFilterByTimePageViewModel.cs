/*
 * Lets the member narrow the activity list to a time-of-day window, which is kept in the shared
 * filter options of IActivityFilterDataProvider. OnInitializeAsync seeds an editable
 * FilterTimeModel from the current ActivityTimes and builds two groups: that custom range, and
 * five fixed presets whose command parameter is a "HH:mm-HH:mm" string. Choosing a preset parses
 * that string back, writes ActivityTimes at once, sets a flag and navigates back. When the page is
 * left, OnNavigatedFromAsync writes the custom range to ActivityTimes only if no preset was
 * chosen, so the custom values never overwrite a preset.
 */
using NodaTime;
using NodaTime.Text;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Resources;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using TimeRange = QuaveRa.App.Member.Contracts.DataTransfer.TimeRange;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByTime
{
    [ResourceClass(Category = nameof(ClassFilterByTimePageText))]
    public class ActivityFilterByTimePageViewModel : ViewModelBase
    {
        private readonly IActivityFilterDataProvider _activityFilterDataProvider;
        /// <summary>
        /// Holds the custom range shown in the first group; its start and end become ActivityTimes
        /// on leave unless a preset was picked.
        /// </summary>
        private readonly FilterTimeModel _timeRange = new FilterTimeModel();
        /// <summary>
        /// Invariant-culture "HH:mm" pattern used both to format the preset strings and to parse
        /// them back, so the two always match.
        /// </summary>
        private readonly LocalTimePattern _timePattern = LocalTimePattern.Create("HH:mm", CultureInfo.InvariantCulture);

        /// <summary>
        /// True once a preset has written ActivityTimes; tells OnNavigatedFromAsync to skip the
        /// custom range.
        /// </summary>
        private bool _isPresetSelected;
        [ResourceString] private readonly string _selectTimeTitle;
        [ResourceString] private readonly string _selectPresetTitle;
        [ResourceString] private readonly string _earlyMorningText;
        [ResourceString] private readonly string _morningText;
        [ResourceString] private readonly string _afternoonText;
        [ResourceString] private readonly string _eveningText;
        [ResourceString] private readonly string _allDayText;

        [ResourceString] public override string PageTitle { get; set; }

        public ObservableCollection<FilterGroupModel> TimeSelectionGroups { get; set; }

        public ActivityFilterByTimePageViewModel(IActivityFilterDataProvider activityFilterDataProvider, IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _activityFilterDataProvider = activityFilterDataProvider;
            // The same command serves both the on-screen back action and the hardware back button.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            _timeRange.StartTime = _activityFilterDataProvider.FilterOptions.ActivityTimes.Start;
            _timeRange.EndTime = _activityFilterDataProvider.FilterOptions.ActivityTimes.End;
            _timeRange.Name = "Hello World";

            var selectTimeGroup = new FilterGroupModel { _timeRange };

            // One command instance is shared by all five presets; only the string parameter tells
            // them apart.
            var selectPresetTime = HandledByPrismAsync<string>(SelectPresetTimeAsync);
            var presetTimeGroup = new FilterGroupModel
            {
                new FilterItemModel
                {
                    Name = _earlyMorningText,
                    Command = selectPresetTime,
                    CommandParameter = CreatePresetTime(new LocalTime(6, 0), new LocalTime(9, 0))
                },
                new FilterItemModel
                {
                    Name = _morningText,
                    Command = selectPresetTime,
                    CommandParameter = CreatePresetTime(new LocalTime(9, 0), new LocalTime(12, 0))
                },
                new FilterItemModel
                {
                    Name = _afternoonText,
                    Command = selectPresetTime,
                    CommandParameter = CreatePresetTime(new LocalTime(12, 0), new LocalTime(17, 0))
                },
                new FilterItemModel
                {
                    Name = _eveningText,
                    Command = selectPresetTime,
                    CommandParameter = CreatePresetTime(new LocalTime(17, 0), new LocalTime(21, 0))
                },
                new FilterItemModel
                {
                    Name = _allDayText,
                    Command = selectPresetTime,
                    CommandParameter = CreatePresetTime(new LocalTime(0, 0), new LocalTime(23, 59))
                }
            };

            selectTimeGroup.GroupTitle = _selectTimeTitle;
            presetTimeGroup.GroupTitle = _selectPresetTitle;

            TimeSelectionGroups = new ObservableCollection<FilterGroupModel>
            {
                selectTimeGroup, presetTimeGroup
            };

            // Reset on every initialization so an earlier preset choice does not stop the custom
            // range from being saved.
            _isPresetSelected = false;
        }

        public override Task OnNavigatedFromAsync(INavigationParameters parameters)
        {
            if (!_isPresetSelected)
            {
                // Runs only on the custom path, and takes the range as it stands when the page is
                // left.
                _activityFilterDataProvider.FilterOptions.ActivityTimes = new TimeRange(
                    _timeRange.StartTime, _timeRange.EndTime);
            }

            return base.OnNavigatedFromAsync(parameters);
        }

        private async Task SelectPresetTimeAsync(string timeRange)
        {
            // For example, "09:00-12:00" splits into "09:00" and "12:00"; the pattern contains no
            // '-', so exactly two parts result.
            var timeParts = timeRange.Split('-');

            _activityFilterDataProvider.FilterOptions.ActivityTimes = new TimeRange(
                _timePattern.Parse(timeParts[0]).Value, _timePattern.Parse(timeParts[1]).Value);

            // Set before navigating back so the leave handler sees it and keeps the preset range.
            _isPresetSelected = true;

            await OnNavigateBackRequest();
        }

        private string CreatePresetTime(LocalTime from, LocalTime to)
        {
            // For example, 17:00 and 21:00 give "17:00-21:00".
            return from.ToString(_timePattern.PatternText, CultureInfo.InvariantCulture) + '-' + to.ToString(_timePattern.PatternText, CultureInfo.InvariantCulture);
        }
    }
}
