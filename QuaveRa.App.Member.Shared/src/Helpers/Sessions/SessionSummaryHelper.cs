/*
 * Builds member session statistics: weekly summaries running back from the current week and
 * grouped by month and year, chart points taken from such summaries, and a summary for the current
 * month. Both summary paths pass a subset of sessions to CalculateSessionSummary, which counts
 * sessions by kind and totals their workout time. In that total, a workout that starts during a
 * gym visit is covered by the visit's duration rather than counted again. Dates come from the date
 * provider, and display text comes from the formatter and translation service.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Sessions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Dates;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Helpers.Sessions
{
    public class SessionSummaryHelper : ISessionSummaryHelper
    {
        private readonly INodaDateProvider _nodaDateProvider;
        private readonly IDateFormatter _dateFormatter;
        private readonly ITranslationService _translationService;
        /// <summary>
        /// Number of past weeks summarised after the current one, so a value of 4 yields 5 weeks.
        /// </summary>
        private readonly int _weekRange;

        public SessionSummaryHelper(INodaDateProvider nodaDateProvider, IAppConfiguration appConfig, IDateFormatter dateFormatter, ITranslationService translationService)
        {
            _nodaDateProvider = nodaDateProvider;
            _dateFormatter = dateFormatter;
            _translationService = translationService;
            _weekRange = appConfig.SessionHistoryWeekRange;
        }

        public IList<GroupedWeeklySessionSummaryByMonthAndYear> CalculateWeeklySessionSummaries(IList<Session> sessions)
        {
            var weekStartDate = _nodaDateProvider.GetStartDateOfCurrentWeek();
            List<WeeklySessionSummary> weeklySessionSummaries = new List<WeeklySessionSummary>();

            // The bound is inclusive: i = 0 is the current week and i = _weekRange is the oldest.
            for (int i = 0; i <= _weekRange; i++)
            {
                var startDate = weekStartDate.PlusWeeks(-i);
                var endDate = startDate.PlusDays(6);

                // Each week filters the whole session list, so every session is checked once per
                // week.
                var weekSessions = sessions.Where(x => x.StartTime.IsInsideRange(startDate, endDate)).ToList();

                var sessionsSummary = CalculateSessionSummary(weekSessions);
                // Order is 0 for the current week and grows by one for each week further back.
                var weeklySessionSummary = new WeeklySessionSummary(sessionsSummary)
                {
                    WeekStartDate = startDate,
                    WeekEndDate = endDate,
                    WeekDates = GetWeekDates(startDate, endDate),
                    Order = i,
                };

                weeklySessionSummaries.Add(weeklySessionSummary);
            }

            // Weeks are grouped by the month and year of their start date, so a week that crosses
            // a month boundary goes under the month it starts in. Within a group, weeks run newest
            // first.
            var summaries = weeklySessionSummaries.GroupBy(x => x.WeekStartDate.MonthAndYearOfDate())
                .Select(s => new GroupedWeeklySessionSummaryByMonthAndYear(s.OrderByDescending(o => o.WeekStartDate))
                {
                    MonthAndYear = s.Key,
                }).OrderByDescending(x => x.MonthAndYear).ToList();

            foreach (var summary in summaries)
            {
                // Order becomes each group's position in the returned list, starting at 0.
                summary.Order = summaries.IndexOf(summary);
            }

            return summaries;
        }

        public SessionSummaryChart GenerateChartData(SessionSummaries summaries)
        {
            List<SessionSummaryChartEntry> chartEntries = new List<SessionSummaryChartEntry>();

            // Entries are flattened in enumeration order and the first four are kept. Sorting by
            // descending Order then puts the oldest of those four first on the x axis, because
            // Order grows with age.
            foreach (var summary in summaries.SelectMany(s => s).Take(4).OrderByDescending(o => o.Order))
            {
                var xAxis = _dateFormatter.FormatFromKey("ShortDayMonthSingleB", summary.WeekStartDate);
                // A type not covered by the switch leaves the y value at 0.
                double yAxis = 0d;

                switch (summaries.Type)
                {
                    case SessionSummaryType.GymVisits:
                        yAxis = summary.GymVisits;
                        break;
                    case SessionSummaryType.GymActivities:
                        yAxis = summary.GymActivities;
                        break;
                    case SessionSummaryType.TrainingWorkouts:
                        yAxis = summary.TrainingWorkouts;
                        break;
                    case SessionSummaryType.WorkoutTime:
                        // Fractional hours are kept, so 90 minutes plots as 1.5.
                        yAxis = summary.WorkoutTime.TotalHours;
                        break;
                }

                chartEntries.Add(new SessionSummaryChartEntry(xAxis, yAxis));
            }

            var chart = new SessionSummaryChart(chartEntries, summaries.Type);

            return chart;
        }

        public SessionSummary CalculateCurrentMonthSessionSummaries(IList<Session> sessions)
        {
            // Month and year are both compared, so only sessions from the current calendar month
            // are counted.
            var monthSessions = sessions?.Where(x => x.StartTime.Month == _nodaDateProvider.Today.Month && x.StartTime.Year == _nodaDateProvider.Today.Year).ToList() ?? new List<Session>();
            // A null session list yields an empty monthSessions, so the summary reports zeros.
            var sessionsSummary = CalculateSessionSummary(monthSessions);

            return sessionsSummary;
        }

        /// <summary>
        /// A session whose type is none of the counted kinds appears in no count, but its duration
        /// still adds to WorkoutTime.
        /// </summary>
        private SessionSummary CalculateSessionSummary(List<Session> sessions)
        {
            var summary = new SessionSummary
            {
                GymActivities = sessions.Count(x => x is GymActivitySession),
                GymVisits = sessions.Count(x => x is GymVisitSession),
                TrainingWorkouts = sessions.Count(x => x is TrainingPlanSession || x is IndividualWorkoutSession || x is DigitalClassSession),
                WorkoutTime = GetTotalWorkoutDuration(sessions)
            };

            summary.WorkoutTimeDescription = _dateFormatter.FormatFromKey("HourAndMinutesB", summary.WorkoutTime);
            // Whole hours are taken from total hours, so a duration over a day keeps the whole
            // days in this text.
            summary.WorkoutTimeDescriptionAccessible = _translationService.GetTranslation("WorkoutTileAccessibilityDescription", "SessionSummaryText", (int)summary.WorkoutTime.TotalHours, summary.WorkoutTime.Minutes);

            return summary;
        }

        /// <summary>
        /// Visit durations are added in full. Any other session that starts within a visit's start
        /// and end is dropped so it is not counted twice. For example, a 10:00–11:00 visit, a
        /// 30-minute workout at 10:15 and a 20-minute workout at 14:00 total 60 + 20 = 80 minutes.
        /// </summary>
        private Duration GetTotalWorkoutDuration(List<Session> weekSessions)
        {
            double totalSeconds = 0;
            var visits = weekSessions.Where(x => x is GymVisitSession).ToList();
            var workouts = weekSessions.Where(x => !visits.Contains(x)).ToList();

            foreach (var visit in visits)
            {
                workouts.RemoveAll(x => x.StartTime.IsInsideRange(visit.StartTime, visit.EndTime));
                totalSeconds += visit.Duration.TotalSeconds;
            }

            // ForEach is the Xamarin.Forms.Internals enumerable extension, and its lambda adds
            // into the captured totalSeconds.
            workouts.Select(x => x.Duration).ForEach(y => totalSeconds += y.TotalSeconds);
            var totalDuration = Duration.FromSeconds(totalSeconds);

            return totalDuration;
        }

        private string GetWeekDates(LocalDate startDate, LocalDate endDate)
        {
            // The week label is formatted from both the start and end dates.
            return _dateFormatter.FormatFromKey("ShortDayMonthB", startDate, endDate);
        }
    }
}
