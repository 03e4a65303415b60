/*
 * Checks SequenceMilestoneCalculator, configured with a first milestone of 4 and an interval
 * sequence of 2 then 4. It also checks that NodaDateProvider, with a clock adjustment that moves
 * today onto a Sunday, starts a Sunday-first week on today.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using NodaTime.Extensions;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Configs.DataModels.Achievements;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Milestones;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Providers.Dates;
using Xunit;

namespace QuaveRa.Tests.Services
{
    public class StreakMilestoneTests
    {
        // Milestones at 4, then 2 and 4 weeks apart (6, 10), then every 4 weeks (14, 18, …).
        private static readonly SequenceMilestoneCalculator Calculator = new SequenceMilestoneCalculator(
            Fake<IAppConfiguration>.With(("Achievements", _ => new AchievementsConfig
            {
                Streaks = new StreaksSubConfig { FirstMilestone = 4, MilestoneIntervalSequence = new List<int> { 2, 4 } }
            })));

        /// <summary>
        /// With milestones 4, 6, 10, 14, 18, 22: under 4 gives null, and 21 gives 18 because 22 is
        /// not reached. isFirst is true only when the weeks equal the first milestone; at 5 the
        /// previous milestone is still 4, yet isFirst is false.
        /// </summary>
        [Theory]
        [InlineData(3, null, false)]
        [InlineData(4, 4, true)]
        [InlineData(5, 4, false)]
        [InlineData(6, 6, false)]
        [InlineData(9, 6, false)]
        [InlineData(10, 10, false)]
        [InlineData(13, 10, false)]
        [InlineData(14, 14, false)]
        [InlineData(21, 18, false)]
        public void The_previous_milestone_of_a_streak_follows_the_configured_sequence_then_its_last_step(int weeks, int? milestone, bool first)
        {
            Assert.Equal(milestone, Calculator.GetPreviousMilestone(weeks, out var isFirst));
            Assert.Equal(first, isFirst);
        }

        [Fact]
        public void On_a_Sunday_a_streak_week_that_starts_on_Sunday_starts_that_day()
        {
            // Uses the real clock and the system zone, so the adjustment below depends on the day
            // the test runs.
            var today = SystemClock.Instance.InZone(DateTimeZoneProviders.Tzdb.GetSystemDefault()).GetCurrentDate();
            // IsoDayOfWeek numbers Monday 1 to Sunday 7, so on a Wednesday (3) the adjustment is 4
            // days and on a Sunday 0.
            var dates = new NodaDateProvider(
                Fake<IAppConfiguration>.With(("DateTimeAdjustment", _ => Duration.FromDays(IsoDayOfWeek.Sunday - today.DayOfWeek))),
                Fake<IDaysOfWeekFactory>.With(("GetOrderedDaysOfWeek", _ => new List<ILocalizedDayOfWeek> { new LocalizedDayOfWeek(DayOfWeek.Sunday, "Sunday") })));

            Assert.Equal(IsoDayOfWeek.Sunday, dates.Today.DayOfWeek);
            // With the week ordered to start on Sunday and today a Sunday, the week's start date
            // equals today.
            Assert.Equal(dates.Today, dates.GetStartDateOfCurrentWeek());
        }
    }
}
