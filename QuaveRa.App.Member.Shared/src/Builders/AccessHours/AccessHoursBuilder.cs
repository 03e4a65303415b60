/*
 * Turns per-day time restrictions into display rows of day labels and opening-hours text.
 * ConvertTimes walks the days in the order the days-of-week factory gives them. It merges
 * consecutive days with matching time ranges into one block and passes each block to
 * AddRestrictions, which makes one schedule entry per range. GetDescription then renders each
 * entry as closed, all day or a formatted time range, using the resource-string fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Services.Dates;

namespace QuaveRa.App.Member.Shared.Builders.AccessHours
{
    [ResourceClass(Category = "AccessHoursBuilderText")]
    public class AccessHoursBuilder : IAccessHoursBuilder
    {
        /// <summary>
        /// A range from StartOfDay to StartOfDay marks a closed day, and one from StartOfDay to
        /// EndOfDay marks an all-day opening; EndOfDay is 23:59, and an end time equal to it is
        /// shown with the midnight label.
        /// </summary>
        private static readonly TimeSpan StartOfDay = new TimeSpan(0, 0, 0);
        private static readonly TimeSpan EndOfDay = new TimeSpan(23, 59, 00);
        private readonly IDateFormatter _dateFormatter;
        private readonly List<ILocalizedDayOfWeek> _daysOfWeek;

        /// <summary>
        /// These fields start null and are later used as labels or as format strings for
        /// string.Format, so they must hold values before ConvertTimes runs.
        /// </summary>
        [ResourceString] private readonly string _bankHolidaySuffix = null;

        [ResourceString] private readonly string _midnightLabel = null;

        [ResourceString] private readonly string _dayRange = null;

        [ResourceString] private readonly string _timeFormat = null;

        [ResourceString] private readonly string _closed = null;

        [ResourceString] private readonly string _allDay = null;
        [ResourceString] private readonly string _timeRange = null;

        public AccessHoursBuilder(ITranslationService translationService, IDateFormatter dateFormatter,
            IDaysOfWeekFactory daysOfWeekFactory)
        {
            _dateFormatter = dateFormatter;
            translationService.ResolveProperties(this);
            _daysOfWeek = daysOfWeekFactory.GetOrderedDaysOfWeek().ToList();

        }

        public IEnumerable<AccessTime> ConvertTimes(DayTimeRestriction[] timeRestrictions)
        {
            // Null or empty input yields no rows at all, not a week of closed days.
            if (timeRestrictions?.Any() != true)
            {
                return Array.Empty<AccessTime>();
            }

            // Each day's restrictions are sorted by start time so two days can be compared range
            // by range; several restrictions for the same day end up in one array.
            var unrestrictedTimes = timeRestrictions
                .GroupBy(t => t.DayOfWeek)
                .OrderBy(t => t.Key)
                .ToDictionary(x => x.Key,
                    x => x.ToArray().OrderBy(y => y.StartTime).ToArray());

            var schedules = new List<AccessHoursSchedule>();

            DayTimeRestriction[] lastTimeRestriction = null;
            TimeBlock currentBlock = null;

            foreach (var day in _daysOfWeek.Select(d => d.DayOfWeek))
            {
                // A day with no restrictions gets a 00:00–00:00 entry, which AddRestrictions
                // renders as closed.
                if (!unrestrictedTimes.TryGetValue(day, out var timeRestrictionsForDay))
                {
                    timeRestrictionsForDay = new[]
                    {
                        new DayTimeRestriction
                        {
                            DayOfWeek = day,
                            StartTime = TimeSpan.FromHours(0),
                            EndTime = TimeSpan.FromHours(0)
                        }
                    };
                }

                if (lastTimeRestriction == null)
                {
                    lastTimeRestriction = timeRestrictionsForDay;
                    currentBlock = new TimeBlock
                    {
                        StartDay = day, 
                        EndDay = day, 
                        Times = timeRestrictionsForDay
                    };
                }
                else if (RestrictionsTimesMatchPreviousDay(timeRestrictionsForDay, lastTimeRestriction))
                {
                    // Matching times extend the open block. For example, Mon–Fri 09:00–17:00, Sat
                    // 10:00–14:00 and no Sunday data give three blocks: Mon–Fri, Sat and a closed
                    // Sun.
                    currentBlock.EndDay = day;
                }
                else
                {
                    // A change of times moves the current block into schedules and opens a new
                    // block at this day.
                    schedules = AddRestrictions(schedules, currentBlock);
                    currentBlock = new TimeBlock
                    {
                        StartDay = day,
                        EndDay = day,
                        Times = timeRestrictionsForDay
                    };
                    lastTimeRestriction = timeRestrictionsForDay;
                }
            }
            schedules = AddRestrictions(schedules, currentBlock);
            return schedules.Select(a => new AccessTime
            {
                Day = a.Day,
                Time = GetDescription(a)
            }).ToList();
        }

        private List<AccessHoursSchedule> AddRestrictions(ICollection<AccessHoursSchedule> schedules,
            TimeBlock currentBlock)
        {
            var displayDay = ToDisplayDay(currentBlock);

            foreach (var t in currentBlock.Times)
            {
                if (t.StartTime == StartOfDay && t.EndTime == EndOfDay)
                {
                    schedules.Add(new AccessHoursSchedule(displayDay,
                        true,
                        false));
                }
                else if (t.StartTime == StartOfDay && t.EndTime == StartOfDay)
                {
                    schedules.Add(new AccessHoursSchedule(displayDay,
                        false,
                        true));
                }
                else
                {
                    schedules.Add(new AccessHoursSchedule(displayDay,
                        ToDisplayTime(t.StartTime),
                        ToDisplayTime(t.EndTime)));
                }

                // Only a block's first range carries the day label. For example, a day with
                // 09:00–12:00 and 13:00–17:00 shows its label once, over two rows.
                displayDay = string.Empty;
            }

            return schedules.ToList();
        }

        private string ToDayOfWeekText(DayOfWeek day)
        {
            // Uses the localized name when it is non-empty and the enum name otherwise; a day
            // missing from the list gives null.
            return !string.IsNullOrEmpty(_daysOfWeek.FirstOrDefault(d => d.DayOfWeek.Equals(day))?.Name)
                ? _daysOfWeek.FirstOrDefault(d => d.DayOfWeek.Equals(day))
                    ?.Name
                : _daysOfWeek.FirstOrDefault(d => d.DayOfWeek.Equals(day))
                    ?.DayOfWeek.ToString();
        }

        private string GetDescription(AccessHoursSchedule schedule)
        {
            // Closed is checked before all day; only the remaining entries use the time range
            // format, with the two already-formatted times.
            if (schedule.IsClosed)
            {
                return _closed;
            }

            return schedule.IsAllDay
                ? _allDay
                : string.Format(_timeRange, schedule.StartTime, schedule.EndTime);
        }

        private string ToDisplayDay(TimeBlock currentBlock)
        {
            var dayOfWeek = currentBlock.StartDay != currentBlock.EndDay
                ? string.Format(_dayRange,
                  ToDayOfWeekText(currentBlock.StartDay),
                    ToDayOfWeekText(currentBlock.EndDay))
                : ToDayOfWeekText(currentBlock.StartDay);

            // One holiday restriction anywhere in the block wraps the whole label in the bank
            // holiday format.
            return currentBlock.Times.Any(x => x.IsHoliday)
                ? string.Format(_bankHolidaySuffix, dayOfWeek)
                : dayOfWeek;
        }

        private string ToDisplayTime(TimeSpan timeSpan)
        {
            if (timeSpan == EndOfDay)
            {
                return _midnightLabel;
            }

            // Adding the span to DateTime's default value, midnight on 1 January of year 1, gives
            // a DateTime with that time of day for the time format.
            var timeSpanToDate = new DateTime().Add(timeSpan);
            return _dateFormatter.Format(_timeFormat, timeSpanToDate);
        }

        /// <summary>
        /// Days match when they have the same number of ranges and each pair, in sorted order, has
        /// equal start and end; DayOfWeek and IsHoliday are not compared.
        /// </summary>
        private static bool RestrictionsTimesMatchPreviousDay(IReadOnlyCollection<DayTimeRestriction> left,
            IReadOnlyCollection<DayTimeRestriction> right) => 
            left.Count == right.Count
            && left.Zip(right, (a, b) => new Tuple<DayTimeRestriction, DayTimeRestriction>(a, b))
                .All(both => 
                    both.Item1.StartTime.Equals(both.Item2.StartTime) 
                    && both.Item1.EndTime.Equals(both.Item2.EndTime));

    }
}
