/*
 * Shows a dashboard tile with how busy the member's gym is: a live count against capacity, and a
 * bar chart of typical hourly attendance for a chosen weekday. A load, a refresh event or a day
 * tap runs RefreshGymBusynessData on a background worker. It writes the backing fields directly,
 * fetches the current count and the weekly history in parallel, then publishes everything on the
 * UI thread through UpdateProperties. When the count fails for lack of a connection, a one-minute
 * retry is scheduled; it is cancelled while the tile is inactive and re-armed when the tile
 * becomes active again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using NodaTime.Utility;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Accessibility;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Models;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Gyms;
using Microcharts;
using SkiaSharp;
using ChartEntry = Microcharts.ChartEntry;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness
{
    [ResourceClass(Category = "GymBusynessTileText")]
    public class GymBusynessTileViewModel : TileViewModelBase
    {
        [ResourceString]
        private readonly string _today;

        /// <summary>
        /// Inclusive hour window for the chart, so a full day gives 16 bars (6 through 21).
        /// </summary>
        private const int AttendanceStartHour = 6;
        private const int AttendanceEndHour = 21;

        private readonly IDateProvider _dateProvider;
        private readonly IDaysOfWeekFactory _daysOfWeekFactory;
        private readonly ICachedGymsClient _gymClient;
        private readonly ICachedGymSessionsClient _gymSessionsClient;
        private readonly IConnectionService _connectionService;
        private readonly IAccessibilityInfoProvider _accessibilityInfoProvider;
        private readonly ICachedMemberClient _memberClient;
        private readonly IGymInfoService _gymAvailabilityService;

        /// <summary>
        /// Holds the pending retry's source; it is replaced on each trigger and set to null on
        /// cancel, so at most one delayed refresh is tracked.
        /// </summary>
        private CancellationTokenSource _retryEventTokenSource;

        /// <summary>
        /// Null or empty means there is no history to draw, and UpdateProperties then falls back to
        /// the placeholder chart.
        /// </summary>
        private List<ChartEntry> _chartEntries;

        /// <summary>
        /// Weekday selected in the filter, as a BCL DayOfWeek; it is compared with the business day
        /// to decide IsToday.
        /// </summary>
        private DayOfWeek _gymAttendanceCurrentDay;

        private PeopleInGym _peopleInGymNow;

        private DayOfWeek GetToday => _dateProvider.GetCurrentBusinessDay().DayOfWeek;

        private Enums.PeopleInGymStates _currentGymDataState;
        private bool _gymClosed;

        private bool _isToday;
        public bool IsToday
        {
            get => _isToday;
            set
            {
                if (_isToday == value)
                {
                    return;
                }

                _isToday = value;
                OnPropertyChanged(nameof(IsToday));
            }
        }

        private AccessibilityInfo _gymAttendanceAccessibility;
        public AccessibilityInfo GymAttendanceAccessibility
        {
            get => _gymAttendanceAccessibility;
            set
            {
                if (Equals(_gymAttendanceAccessibility, value))
                {
                    return;
                }

                _gymAttendanceAccessibility = value;
                OnPropertyChanged(nameof(GymAttendanceAccessibility));
            }
        }

        public Enums.PeopleInGymStates CurrentGymDataState
        {
            get => _currentGymDataState;
            set
            {
                if (_currentGymDataState == value)
                {
                    return;
                }

                _currentGymDataState = value;
                OnPropertyChanged(nameof(CurrentGymDataState));
            }
        }

        private Gym _gymOfInterest;

        private BarChart _gymAttendanceChart;
        public BarChart GymAttendanceChart
        {
            get => _gymAttendanceChart;
            set
            {
                if (Equals(_gymAttendanceChart, value))
                {
                    return;
                }

                _gymAttendanceChart = value;
                OnPropertyChanged(nameof(GymAttendanceChart));
            }
        }

        /// <summary>
        /// Highest hourly count across the whole week, not just the selected day, so the bar scale
        /// stays the same when the member switches days.
        /// </summary>
        private int _maxAttendance;

        private List<FilterSelectionModel> _days;
        public List<FilterSelectionModel> Days
        {
            get => _days;
            set
            {
                if (Equals(Days, value))
                {
                    return;
                }

                _days = value;
                OnPropertyChanged(nameof(Days));
            }
        }

        /// <summary>
        /// Starts true so the day filter is built before the first load; each history update clears
        /// it until the privilege check passes.
        /// </summary>
        private bool _isAllowedHistory;

        private int _peopleInGym;
        public int PeopleInGym
        {
            get => _peopleInGym;
            set
            {
                if (_peopleInGym == value)
                {
                    return;
                }

                _peopleInGym = value;
                OnPropertyChanged(nameof(PeopleInGym));
            }
        }

        private int _gymCapacity;
        public int GymCapacity
        {
            get => _gymCapacity;
            set
            {
                if (_gymCapacity == value)
                {
                    return;
                }

                _gymCapacity = value;
                OnPropertyChanged(nameof(GymCapacity));
            }
        }

        public bool GymClosed
        {
            get => _gymClosed;
            set
            {
                if (_gymClosed == value)
                {
                    return;
                }

                _gymClosed = value;
                OnPropertyChanged(nameof(GymClosed));
            }
        }

        /// <summary>
        /// Set when a pending retry was cancelled by deactivation, so OnIsActiveChangedAsync knows
        /// to schedule it again.
        /// </summary>
        private bool _cancelledRetryEvent;

        private bool _historicDataAvailable;
        public bool HistoricDataAvailable
        {
            get => _historicDataAvailable;
            set
            {
                if (_historicDataAvailable == value)
                {
                    return;
                }

                _historicDataAvailable = value;
                OnPropertyChanged(nameof(HistoricDataAvailable));
            }
        }

        private string _dayText;

        public string DayText
        {
            get => _dayText;
            set
            {
                if (string.Equals(_dayText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _dayText = value;
                OnPropertyChanged(nameof(DayText));
            }
        }

        public GymBusynessTileViewModel(IDateProvider dateProvider,
            IDaysOfWeekFactory daysOfWeekFactory,
            ICachedGymsClient gymClient,
            ICachedGymSessionsClient gymSessionsClient,
            IConnectionService connectionService,
            IAccessibilityInfoProvider accessibilityInfoProvider,
            ICachedMemberClient memberClient,
            IGymInfoService gymAvailabilityService,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _dateProvider = dateProvider;
            _daysOfWeekFactory = daysOfWeekFactory;
            _gymClient = gymClient;
            _gymSessionsClient = gymSessionsClient;
            _connectionService = connectionService;
            _accessibilityInfoProvider = accessibilityInfoProvider;
            _memberClient = memberClient;
            _gymAvailabilityService = gymAvailabilityService;

            // Outside refresh requests reuse the same background refresh as a normal load.
            SubscribeToEvent<RefreshTileEvent>(RefreshGymBusynessDataAsync);

            // Today is the selected day for the initial state.
            _gymAttendanceCurrentDay = _dateProvider.GetCurrentBusinessDay().DayOfWeek;
            // Until real data arrives, the tile reports NoData rather than the enum's default
            // value.
            SetNoData();

            _isAllowedHistory = true;

            // Runs synchronously so the placeholder chart, day text and day filter exist before
            // any load completes.
            UpdateProperties();
        }

        protected override Task OnLoadDataAsync()
        {
            // Loading does not wait for the network; the refresh continues on its own and
            // publishes through RefreshUI.
            FireAndForgetStatusHelper.Run(RefreshGymBusynessDataAsync());
            return Task.CompletedTask;
        }

        protected override Task OnIsActiveChangedAsync()
        {
            if (IsActive)
            {
                // Only a retry that was cut short by deactivation is re-armed; a tile with no
                // pending retry does not start one.
                if (_cancelledRetryEvent)
                {
                    _cancelledRetryEvent = false;
                    TriggerRetryEvent();
                }
            }
            else
            {
                CancelRetryEvent();
            }

            return Task.CompletedTask;
        }

        private Task RefreshGymBusynessDataAsync()
        {
            return ExecuteBackgroundWorkAsync(RefreshGymBusynessData);
        }

        private async Task RefreshGymBusynessData()
        {
            // Inactive tiles skip the refresh entirely, which also stops a retry that fires after
            // deactivation from fetching.
            if (!IsActive)
            {
                return;
            }

            // The backing fields are written here instead of the properties, so the UI changes
            // only when RefreshUI announces them on the UI thread.
            _currentGymDataState = Enums.PeopleInGymStates.Refreshing;
            _chartEntries = new List<ChartEntry>();
            _gymClosed = false;

            // First publish shows the Refreshing state, and because the entry list is empty, the
            // placeholder chart appears while the data loads.
            await RefreshUI();
            
            _gymOfInterest = await _gymAvailabilityService.GetCurrentGymOfInterest();
            _gymClosed = await _gymAvailabilityService.GymIsClosed(_gymOfInterest.Id);

            // The count and the history write separate fields, so they can run in parallel before
            // the single final publish.
            await Task.WhenAll(
                UpdatePeopleInGymNowAsync(_gymOfInterest.Id),
                UpdateHistoricGymAttendanceGraphAsync(_gymOfInterest.Id));

            await RefreshUI();
        }

        private async Task UpdatePeopleInGymNowAsync(int gymId)
        {
            _peopleInGymNow = null;

            // A gym id of 0 is treated as having no gym, giving the NoData state without a
            // request.
            if (gymId == 0)
            {
                SetNoData();
                return;
            }

            try
            {
                _currentGymDataState = Enums.PeopleInGymStates.Refreshing;
                PeopleInGym peopleInGym = await _gymSessionsClient.GetPeopleInGymAsync(gymId);

                // A null result, one with neither count, or one older than the staleness limit
                // counts as unusable. It becomes NoConnection only when the device is offline;
                // otherwise it becomes NoData.
                if (!IsPeopleInGymValid(peopleInGym) || IsPeopleInGymDataStale(peopleInGym))
                {
                    if (!_connectionService.InternetAccessAvailable())
                    {
                        throw new ConnectionUnavailableException("No internet connection.");
                    }
                    SetNoData();
                }
                else
                {
                    _currentGymDataState = Enums.PeopleInGymStates.DataAvailable;
                    _peopleInGymNow = peopleInGym;
                }
            }
            catch (ConnectionUnavailableException)
            {
                _currentGymDataState = Enums.PeopleInGymStates.NoConnection;
                TriggerRetryEvent();
            }
            finally
            {
                // Any other exception propagates out of the method, and this resets a state left
                // at Refreshing to NoData on the way out.
                if (_currentGymDataState == Enums.PeopleInGymStates.Refreshing)
                {
                    SetNoData();
                }
            }
        }

        private static bool IsPeopleInGymValid(PeopleInGym peopleInGym)
        {
            // Valid when either the gym count or the class count is present, even if the other is
            // null.
            return peopleInGym?.TotalPeopleInGym != null ||
                   peopleInGym?.TotalPeopleInClasses != null;
        }

        private bool IsPeopleInGymDataStale(PeopleInGym peopleInGym)
        {
            // 720 minutes is 12 hours. For example, data refreshed at 07:00 becomes stale once the
            // current local time passes 19:00 the same day.
            return peopleInGym == null ||
                   peopleInGym.LastRefreshed.PlusMinutes(720) <
                   _dateProvider.GetCurrentDateTimeInstant().ToLocalDateTime();
        }

        private void SetNoData()
        {
            _currentGymDataState = Enums.PeopleInGymStates.NoData;
        }

        private BarChart GetDefaultAttendanceChart()
        {
            var entries = new List<ChartEntry>();
            // Placeholder bars all have value 1, so the empty chart keeps the same 16-bar shape as
            // a real day.
            for (var hour = AttendanceStartHour; hour <= AttendanceEndHour; hour++)
            {
                var entry = new ChartEntry(1)
                {
                    Color = SKColor.Parse("#F2F2F2")
                };

                // Labels only every third hour: 6, 9, 12, 15, 18 and 21 become "6am", "9am",
                // "12pm", "3pm", "6pm" and "9pm". For example, 15 formats with "htt" as "3PM" and
                // is lowercased to "3pm".
                if (hour % 3 == 0)
                {
                    entry.Label = DateTime.Today.AddHours(hour)
                        .ToString("htt", System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant();
                    entry.ValueLabel = " ";
                }

                entries.Add(entry);
            }

            // A maximum of 1 gives MaxValue 1.2, so each placeholder bar fills about 83% of the
            // height.
            return GetConfiguredBarChart(entries, 1);
        }

        private async Task UpdateHistoricGymAttendanceGraphAsync(int gymId)
        {
            // Cleared first so an early return below leaves no history, and UpdateProperties then
            // shows the placeholder chart and hides the day filter.
            _chartEntries = null;
            _isAllowedHistory = false;

            if (gymId == 0)
            {
                return;
            }

            List<Privilege> memberPrivileges = await _memberClient.GetPrivilegesAsync();
            // History is shown only to members holding this exact privilege name.
            _isAllowedHistory = memberPrivileges.Any(m => m.PrivilegeName == "Gym Attendance History");

            if (!_isAllowedHistory)
            {
                return;
            }

            var historicGymAttendanceData = await _gymSessionsClient.GetGymWeeklySessionsAsync(gymId);

            if (historicGymAttendanceData?.WeeklyGymBusyness == null)
            {
                return;
            }

            Gym gymDetails = await _gymClient.GetGymDetailsAsync(gymId);
            // Weekly data is keyed by NodaTime's IsoDayOfWeek, so the selected BCL day is
            // converted before matching.
            var isoGymAttendanceCurrentDay = BclConversions.ToIsoDayOfWeek(_gymAttendanceCurrentDay);
            var today = historicGymAttendanceData.WeeklyGymBusyness
                .FirstOrDefault(x => x.DayOfWeek == isoGymAttendanceCurrentDay);

            if (today == null)
            {
                return;
            }

            // Keeps only hours 6 to 21 and sorts by time, so the bar order and the every-third-bar
            // labels follow the clock.
            var chartEntries = today.HourlyGymBusyness.Where(x => x.AttendanceTime.Hour >= AttendanceStartHour &&
                                                                  x.AttendanceTime.Hour <= AttendanceEndHour)
                .OrderBy(x => x.AttendanceTime.LocalDateTime).ToArray();

            // Uses Max over nullable counts, which skips nulls and gives null when every count is
            // null; that null then becomes 0.
            var maxPeopleInGym = historicGymAttendanceData.WeeklyGymBusyness
                .SelectMany(x => x.HourlyGymBusyness)
                .Max(x => x.TotalPeopleInGym);

            _maxAttendance = maxPeopleInGym ?? 0;

            var entries = new List<ChartEntry>();

            var currentDate = _dateProvider.GetCurrentBusinessDateTime();
            // The current business time is converted into the gym's time zone, so the highlighted
            // bar matches the gym's local hour rather than the device's.
            var currentGymLocalDateTime = currentDate.ToZonedDateTime(gymDetails.TimeZone).LocalDateTime;

            for (var i = 0; i < chartEntries.Length; i++)
            {
                // A bar whose weekday and hour both match the gym's current local time gets the
                // second color; every other bar gets the first. A missing count draws as 0.
                var entry = chartEntries[i].AttendanceTime.DayOfWeek != currentGymLocalDateTime.DayOfWeek ||
                            chartEntries[i].AttendanceTime.Hour != currentGymLocalDateTime.Hour
                        ? new ChartEntry(chartEntries[i].TotalPeopleInGym ?? 0)
                        {
                            Color = SKColor.Parse("#02969A").WithAlpha(200)
                        }
                    : new ChartEntry(chartEntries[i].TotalPeopleInGym ?? 0)
                    {
                        Color = SKColor.Parse("#FF6A36")
                    };

                // Labels go by position in the sorted array, so with all 16 hours present they
                // land on 6am, 9am and so on, as in the placeholder.
                if (i % 3 == 0)
                {
                    entry.Label = chartEntries[i].AttendanceTime.ToDateTimeUnspecified()
                        .ToString("htt", System.Globalization.CultureInfo.InvariantCulture).ToLowerInvariant();
                    entry.ValueLabel = " ";
                }

                entries.Add(entry);
            }

            _chartEntries = entries;
        }

        private BarChart GetConfiguredBarChart(IEnumerable<ChartEntry> entries, int maxAttendance)
        {
            // MaxValue adds 20% headroom above the week's peak. For example, a peak of 50 gives a
            // scale of 60.
            return new BarChart()
            {
                IsAnimated = true,
                BarAreaAlpha = 0,
                BackgroundColor = SKColor.Parse("#FFFFFF"),
                AnimationDuration = TimeSpan.FromSeconds(2),
                LabelOrientation = Orientation.Vertical,
                LabelTextSize = 26,
                Margin = 10,
                Entries = entries,
                MaxValue = maxAttendance * 1.2f
            };
        }

        private void RefreshGymBusynessAccessibility()
        {
            // Built from the same fields UpdateProperties publishes, so spoken text matches the
            // visible state, including closed and no-data cases.
            GymAttendanceAccessibility =
                _accessibilityInfoProvider?.GetGymAttendanceInfo(_gymAttendanceCurrentDay,
                    _peopleInGymNow, _gymOfInterest?.Name ?? "", _currentGymDataState, _gymClosed);
        }

        private Task RefreshUI()
        {
            // Property setters raise change notifications, so all publishing goes through the UI
            // thread.
            return ExecuteOnUIThreadAsync(UpdateProperties);
        }

        private void UpdateProperties()
        {
            // The filter list is rebuilt on every publish so its selection reflects
            // _gymAttendanceCurrentDay and the latest privilege result.
            SetupDaysFilter();

            // In any other state, GymCapacity and PeopleInGym keep their previous values.
            if (_currentGymDataState == Enums.PeopleInGymStates.DataAvailable)
            {
                GymCapacity = _peopleInGymNow.MaximumCapacity ?? 0;

                if (_gymClosed || !IsToday)
                {
                    PeopleInGym = 0;
                }
                else
                {
                    // A missing gym count publishes -1 instead of 0, so it stays distinct from an
                    // empty gym.
                    PeopleInGym = _peopleInGymNow.TotalPeopleInGym ?? -1;
                }
            }

            // IsToday is recomputed from the business day, so DayText shows the resource text for
            // today and the enum name for other days.
            IsToday = GetToday == _gymAttendanceCurrentDay;
            DayText = (IsToday) ? _today : _gymAttendanceCurrentDay.ToString();
            HistoricDataAvailable = _chartEntries?.Any() ?? false;
            GymAttendanceChart = HistoricDataAvailable ? GetConfiguredBarChart(_chartEntries, _maxAttendance) : GetDefaultAttendanceChart();
            // The refresh wrote these backing fields directly, so their setters never fired; these
            // notifications make the bound UI pick them up.
            OnPropertyChanged(nameof(CurrentGymDataState));
            OnPropertyChanged(nameof(GymClosed));

            RefreshGymBusynessAccessibility();
        }

        private void TriggerRetryEvent()
        {
            // Cancelling the previous source first ensures that repeated failures leave only the
            // newest one-minute retry pending.
            _retryEventTokenSource?.Cancel();
            _retryEventTokenSource = new CancellationTokenSource();
            RetryEvent(_retryEventTokenSource.Token);
        }

        private Task RetryEvent(CancellationToken token)
        {
            return Task.Run(async () =>
            {
                try
                {
                    // Cancellation during the wait makes Task.Delay throw TaskCanceledException,
                    // which is caught here so no refresh runs.
                    await Task.Delay(TimeSpan.FromMinutes(1), token);
                    token.ThrowIfCancellationRequested();

                    FireAndForgetStatusHelper.Run(RefreshGymBusynessDataAsync());
                }
                catch (TaskCanceledException)
                {
                }
            }, token);
        }

        private void CancelRetryEvent()
        {
            if (_retryEventTokenSource != null)
            {
                _retryEventTokenSource.Cancel();
                _retryEventTokenSource = null;
                // Only set when a retry was actually pending, so reactivation does not invent a
                // retry.
                _cancelledRetryEvent = true;
            }
        }

        private void SetupDaysFilter()
        {
            if (!_isAllowedHistory)
            {
                Days = null;
                return;
            }

            // Days come in the factory's order; exactly the one matching the selected weekday is
            // marked selected.
            Days = _daysOfWeekFactory.GetOrderedDaysOfWeek().Select(d =>
                new FilterSelectionModel
                {
                    Name = d.Name,
                    Item = d.DayOfWeek,
                    IsSelected = d.DayOfWeek == _gymAttendanceCurrentDay
                }).ToList();
        }

        internal override Task TileTappedAsync(object commandParameter)
        {
            DayOfWeek existingSelectedDay = _gymAttendanceCurrentDay;

            // Every chip is cleared first, so only the tapped model ends up selected.
            Days?.ForEach(d => d.IsSelected = false);

            if (commandParameter is FilterSelectionModel selectedDay)
            {
                selectedDay.IsSelected = true;

                if (selectedDay.Item is DayOfWeek day)
                {
                    _gymAttendanceCurrentDay = day;
                }
            }

            // Tapping the already-selected day, or passing a parameter that is not a day filter,
            // changes nothing and triggers no reload.
            if (_gymAttendanceCurrentDay == existingSelectedDay)
            {
                return Task.CompletedTask;
            }

            // The new day is already stored, so the refresh builds the chart for it;
            // UpdateProperties then rebuilds Days with the matching selection.
            return RefreshGymBusynessDataAsync();
        }
    }
}
