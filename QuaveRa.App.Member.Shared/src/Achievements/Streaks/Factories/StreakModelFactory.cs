/*
 * Turns a built IStreak into one of three display models: MaintainedStreak, UnmaintainedStreak or
 * PreliminaryStreak. The choice depends on the length and on whether the latest condition is met.
 * GetIntValue unwraps the required nullable values and throws StreakArgumentNullException naming
 * the target model when one is missing. The milestone gap and the progress are derived from the
 * unwrapped milestones.
 */
using QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Factories
{
    public class StreakModelFactory : IStreakModelFactory
    {
        public StreakModelBase GetStreakModel(IStreak streak)
        {
            // A null streak yields a null model, not an exception, so callers must handle null.
            if (streak == null)
            {
                return null;
            }
            
            // Example: length 7, previous milestone 5 and next milestone 8 give interval 3 and
            // progress 2. Expiry is not read in this branch because a maintained streak carries
            // none.
            if (streak.IsLatestStreakConditionMet && streak.Length > 0)
            {
                var previousMilestone = GetPreviousMilestone<MaintainedStreak>(streak);
                var nextMilestone = GetNextMilestone<MaintainedStreak>(streak);

                return new MaintainedStreak(
                    streak.Length,
                    streak.IsFirstMilestone,
                    previousMilestone,
                    nextMilestone,
                    GetIntervalBetweenMilestones(previousMilestone, nextMilestone),
                    GetProgressSincePreviousMilestone(previousMilestone, streak.Length),
                    streak.LatestConditionMetStartDate,
                    streak.PreviousMilestoneMetDate);
            }
            
            // When the latest condition is unmet but the length is positive, ExpiresIn becomes
            // required as well as both milestones.
            if (streak.Length > 0)
            {
                var previousMilestone = GetPreviousMilestone<UnmaintainedStreak>(streak);
                var nextMilestone = GetNextMilestone<UnmaintainedStreak>(streak);
                
                return new UnmaintainedStreak(
                    streak.Length,
                    streak.IsFirstMilestone,
                    previousMilestone,
                    nextMilestone,
                    GetExpiresIn<UnmaintainedStreak>(streak),
                    GetIntervalBetweenMilestones(previousMilestone, nextMilestone),
                    GetProgressSincePreviousMilestone(previousMilestone, streak.Length),
                    streak.LatestConditionMetStartDate,
                    streak.PreviousMilestoneMetDate);
            }
            
            // Length 0 needs only the next milestone; ExpiresIn may stay null, and
            // IsFirstEverConditionMet feeds the model's first-preliminary flag.
            if (streak.Length == 0)
            {
                return new PreliminaryStreak(
                    streak.Length,
                    GetNextMilestone<PreliminaryStreak>(streak),
                    streak.ExpiresIn,
                    streak.IsFirstEverConditionMet,
                    streak.LatestConditionMetStartDate,
                    streak.PreviousMilestoneMetDate);
            }

            // Only negative lengths reach this point.
            throw new StreakInvalidOperationException("Streak must be in a valid state to create a view model.");
        }

        /// <summary>
        /// Reads the nullable value from the streak and passes the model's property name for the
        /// error text.
        /// </summary>
        private int GetPreviousMilestone<T>(IStreak streak) where T : StreakModelBase
        {
            var value = streak.PreviousMilestone;
            return GetIntValue<T>(value, nameof(StreakModelBase.PreviousMilestone));            
        }
        
        private int GetNextMilestone<T>(IStreak streak) where T : StreakModelBase
        {
            var value = streak.NextMilestone;
            return GetIntValue<T>(value, nameof(StreakModelBase.NextMilestone));            
        }

        private int GetExpiresIn<T>(IStreak streak) where T : StreakModelBase
        {
            var value = streak.ExpiresIn;
            return GetIntValue<T>(value, nameof(UnmaintainedStreak.ExpiresIn));
        }
        
        /// <summary>
        /// T only names the target model in the error message and has no other effect.
        /// </summary>
        private int GetIntValue<T>(int? value, string fieldName) where T : StreakModelBase
        {
            if (value.HasValue)
            {
                return value.Value;
            }

            throw new StreakArgumentNullException($"When creating {typeof(T).Name} object, {fieldName} must not be null");
        }

        /// <summary>
        /// Steps taken since the last milestone, e.g. 7 - 5 = 2.
        /// </summary>
        private int GetProgressSincePreviousMilestone(int previousMilestone, int length)
        {
            return length - previousMilestone;
        }

        private int GetIntervalBetweenMilestones(int previousMilestone, int nextMilestone)
        {
            return nextMilestone - previousMilestone;
        }
    }
}
