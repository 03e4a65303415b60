/*
 * Holds a streak's length and milestone data together with its per-period condition results,
 * newest first at index 0, and validates them on construction. Derived flags and dates are read
 * from the conditions on each access: the latest met start date, the first-ever status for
 * zero-length streaks and the met date of the previous milestone.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public sealed class Streak : IStreak
    {
        /// <summary>
        /// Shared prefix for the validation messages thrown by the constructor.
        /// </summary>
        private readonly string _exceptionMessageStart = $"When creating a Streak object,";

        private readonly IReadOnlyList<IConditionResult> _conditions;

        public Streak(IReadOnlyList<IConditionResult> conditions, int length, int? expiresIn, bool isFirstMilestone, int? previousMilestone, int? nextMilestone)
        {
            if (conditions == null || conditions.Count == 0)
            {
                throw new StreakArgumentNullException($"{_exceptionMessageStart} conditions must not be null or empty.");
            }

            if (length > conditions.Count)
            {
                throw new StreakInvalidOperationException($"{_exceptionMessageStart} length must not be greater than conditions count");
            }

            // At most two conditions may lie outside the streak: 5 conditions allow lengths 3 to
            // 5, and length 2 throws.
            if (conditions.Count - length > 2)
            {
                throw new StreakInvalidOperationException($"{_exceptionMessageStart} length must not be more than 2 less than conditions count");
            }

            if (nextMilestone != null && previousMilestone != null && nextMilestone <= previousMilestone)
            {
                throw new StreakInvalidOperationException($"{_exceptionMessageStart} if both parameters are set, nextMilestone must be greater than previousMilestone");
            }

            if (nextMilestone != null && nextMilestone <= length)
            {
                throw new StreakInvalidOperationException($"{_exceptionMessageStart} if set nextMilestone must be greater than length");
            }

            // GetIntValue runs after the list checks, so an ExpiresIn or milestone of 0 or below
            // throws here even when the earlier checks pass.
            _conditions = conditions;
            Length = length;
            ExpiresIn = GetIntValue(expiresIn, nameof(expiresIn));
            IsFirstMilestone = isFirstMilestone;
            PreviousMilestone = GetIntValue(previousMilestone, nameof(previousMilestone));
            NextMilestone = GetIntValue(nextMilestone, nameof(nextMilestone));
        }

        public int Length { get; }
        
        public int? ExpiresIn { get; }
        
        public bool IsFirstMilestone { get; }

        public int? PreviousMilestone { get; }
        
        public int? NextMilestone { get; }

        /// <summary>
        /// Null without a previous milestone; true when the length sits exactly on it.
        /// </summary>
        public bool? HasReachedMilestone => PreviousMilestone == null ? null : PreviousMilestone == Length;

        public bool IsLatestStreakConditionMet => _conditions[0].IsMet;

        public LocalDate LatestConditionMetStartDate => GetLatestConditionMetStartDate();

        public bool IsFirstEverConditionMet => GetIsFirstEverConditionMet();

        public LocalDate? PreviousMilestoneMetDate => GetPreviousMilestoneMetDate();

        private int? GetIntValue(int? value, string fieldName)
        {
            if (value == null)
            {
                return null;
            }

            if (value > 0)
            {
                return value;
            }

            throw new StreakInvalidOperationException(
                $"When creating a Streak object, {fieldName} must either be null or greater than zero");
        }
        
        /// <summary>
        /// Only zero-length streaks can report this. With length 0 the constructor allows one or
        /// two conditions, and with two it checks the older entry at index 1.
        /// </summary>
        private bool GetIsFirstEverConditionMet()
        {
            if (Length == 0)
            {
                if (_conditions.Count == 1)
                {
                    return _conditions[0].IsFirstEverConditionMet;
                }

                if (_conditions.Count == 2)
                {
                    return _conditions[1].IsFirstEverConditionMet;
                }
            }

            return false;
        }

        /// <summary>
        /// Falls back to the previous period when the latest condition is unmet, which needs at
        /// least two conditions.
        /// </summary>
        private LocalDate GetLatestConditionMetStartDate()
        {
            if (IsLatestStreakConditionMet)
            {
                return _conditions[0].Start;
            }

            return _conditions[1].Start;
        }
        
        public LocalDate? GetPreviousMilestoneMetDate()
        {
            if (PreviousMilestone == null)
            {
                return null;
            }

            // Example: 9 conditions and previous milestone 5 give index 4.
            var indexToFind = _conditions.Count - PreviousMilestone.Value;
            var date = _conditions[indexToFind].MetTimestamp;
            
            // Date part of the met timestamp, or null when that condition has none.
            return date?.Date;
        }
    }
}
