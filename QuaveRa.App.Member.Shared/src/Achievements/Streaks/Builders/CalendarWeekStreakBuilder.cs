/*
 * Builds a streak of consecutive calendar weeks in which a condition was met, walking back one
 * week at a time from the current week. BuildAsync first initializes all condition calculators
 * concurrently. It then evaluates them week by week until a week is not met, and turns the count
 * of met results into a streak length and its previous and next milestones. It returns null when
 * nothing was met, otherwise a Streak that may carry the days left in the current week.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Conditions;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Milestones;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Builders
{
    public class CalendarWeekStreakBuilder : IStreakBuilder
    {
        private readonly IEnumerable<IStreakConditionCalculator> _conditionCalculators;
        private readonly IMilestoneCalculator _milestoneCalculator;
        private readonly INodaDateProvider _nodaDateProvider;
        /// <summary>
        /// Offset from a week's first day to its last, so each evaluated span covers seven days
        /// counting both ends; the same offset marks the week's end in
        /// CalculateDaysUntilStreakEnds.
        /// </summary>
        private const int WeekLength = 6;

        public CalendarWeekStreakBuilder(IEnumerable<IStreakConditionCalculator> conditionCalculators, IMilestoneCalculator milestoneCalculator, INodaDateProvider nodaDateProvider)
        {
            _conditionCalculators = conditionCalculators;
            _milestoneCalculator = milestoneCalculator;
            _nodaDateProvider = nodaDateProvider;
        }

        public async Task<IStreak> BuildAsync()
        {
            await InitializeConditionsAsync().ConfigureAwait(false);
            var conditionResults = EvaluateConditionCalculators();
            var numConditionsMet = conditionResults.Count(x => x.IsMet);

            // A single met week is not a streak: zero or one met result gives length 0, and two or
            // more give the count itself.
            var streakLength = numConditionsMet > 1
                ? numConditionsMet
                : 0;

            var previousMilestone = _milestoneCalculator.GetPreviousMilestone(streakLength, out var isFirstMilestone);
            var nextMilestone = _milestoneCalculator.GetNextMilestone(streakLength);

            // So no streak and no condition results
            if (streakLength == 0 && numConditionsMet == 0)
            {
                return null;
            }

            int? daysUntilStreakEnds = null;

            // One condition was completed and is part of the streak the other condition is in progress
            // this week (ie it has not yet ended - by definition this is the only condition granting a new streak)
            if (streakLength == 0 && conditionResults.Count == 2 && conditionResults[0].Start == _nodaDateProvider.GetStartDateOfCurrentWeek())
            {
                daysUntilStreakEnds = CalculateDaysUntilStreakEnds();
            }

            // Condition in progress this week so the streak end message is shown the streak
            else if (streakLength > 1 && !conditionResults[0].IsMet)
            {
                daysUntilStreakEnds = CalculateDaysUntilStreakEnds();
            }

            return new Streak(conditionResults, streakLength, daysUntilStreakEnds, isFirstMilestone, previousMilestone, nextMilestone);
        }

        private async Task InitializeConditionsAsync()
        {
            // Each calculator's InitializeAsync runs at once, and all must finish before any
            // Evaluate call; one failure makes WhenAll throw out of BuildAsync.
            var tasks = _conditionCalculators.Select(x => x.InitializeAsync());
            await Task.WhenAll(tasks).ConfigureAwait(false);
        }

        private IReadOnlyList<IConditionResult> EvaluateConditionCalculators()
        {
            var numConditionsMet = 0;
            var streakEnded = false;
            var initialStartDate = _nodaDateProvider.GetStartDateOfCurrentWeek();
            var conditionResults = new List<IConditionResult>();

            while (!streakEnded)
            {
                // numConditionsMet counts added results, met or not, so it also gives how many
                // weeks back from the current week this span starts.
                var start = initialStartDate.PlusWeeks(-numConditionsMet);
                var end = start.PlusDays(WeekLength);

                foreach (var calculator in _conditionCalculators)
                {
                    var result = calculator.Evaluate(start, end);

                    if (result == null)
                    {
                        throw new StreakNullReferenceException($"Condition calculator {calculator.GetType().Name} Evaluate method must not return null.");
                    }

                    // The first result is always kept, even when unmet, because the current week
                    // may still be open; after that only met results are kept, and an unmet one
                    // ends the loop.
                    if (numConditionsMet == 0 && !result.IsMet || result.IsMet)
                    {
                        conditionResults.Add(result);
                        numConditionsMet++;
                    }
                    else
                    {
                        streakEnded = true;
                    }
                }
            }

            return conditionResults;
        }

        private int? CalculateDaysUntilStreakEnds()
        {
            var endDateOfStreak = _nodaDateProvider.GetStartDateOfCurrentWeek().PlusDays(WeekLength);

            // DateInterval counts both ends, so with today on the week's fourth day and the end on
            // its seventh the result is 4, and on the last day it is 1.
            return new DateInterval(_nodaDateProvider.Today, endDateOfStreak).Length;
        }
    }
}
