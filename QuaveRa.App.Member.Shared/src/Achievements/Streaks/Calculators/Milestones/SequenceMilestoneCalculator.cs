/*
 * Computes streak milestones from configuration: a first milestone, then gaps taken in order from
 * the interval sequence, after which the last gap repeats. With first 3 and sequence [2,3,5] the
 * milestones are 3, 5, 8, 13, 18, 23 and so on.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Milestones
{
    public class SequenceMilestoneCalculator : IMilestoneCalculator
    {
        private readonly int _firstMilestone;
        private readonly IList<int> _intervalSequence;
        public SequenceMilestoneCalculator(IAppConfiguration appConfiguration)
        {
            _intervalSequence = appConfiguration.Achievements.Streaks.MilestoneIntervalSequence;
            _firstMilestone = appConfiguration.Achievements.Streaks.FirstMilestone;
        }
        
        /// <summary>
        /// Returns the largest milestone not above currentPosition, or null below the first;
        /// isFirstMilestone is set only on an exact hit of the first milestone. With the milestones
        /// above, 7 gives 5 and 8 gives 8, while 20 walks the sequence to 13 and then the repeating
        /// step to 18.
        /// </summary>
        public int? GetPreviousMilestone(int currentPosition, out bool isFirstMilestone)
        {
            isFirstMilestone = false;
                
            if (currentPosition < _firstMilestone)
            {
                return null;
            }
            
            if (currentPosition == _firstMilestone)
            {
                isFirstMilestone = true;
                return _firstMilestone;
            }
            
            var milestoneTrack = _firstMilestone;
            
            foreach (var intervalSequenceValue in _intervalSequence)
            {
                if (currentPosition > milestoneTrack)
                {
                    var upcomingMilestone = milestoneTrack + intervalSequenceValue;

                    if (currentPosition < upcomingMilestone)
                    {
                        return milestoneTrack;
                    }

                    if (currentPosition == upcomingMilestone)
                    {
                        return currentPosition;
                    }
                }

                milestoneTrack += intervalSequenceValue;
            }

            // Past the configured sequence each step is the last interval; an empty sequence makes
            // Last() throw here.
            while (currentPosition >= milestoneTrack)
            {
                var upcomingMilestone = milestoneTrack + _intervalSequence.Last();

                if (currentPosition < upcomingMilestone)
                {
                    return milestoneTrack;
                }

                milestoneTrack += _intervalSequence.Last();
            }

            return currentPosition - _intervalSequence.Last();
        }

        /// <summary>
        /// Returns the smallest milestone strictly above currentPosition, so a position on a
        /// milestone gets the following one: 5 gives 8, and 20 gives 23.
        /// </summary>
        public int? GetNextMilestone(int currentPosition)
        {
            if (currentPosition < 0)
            {
                return null;
            }
            
            if (currentPosition < _firstMilestone)
            {
                return _firstMilestone;
            }
            
            var track = _firstMilestone;
            
            foreach (var intervalSequenceSum in _intervalSequence)
            {
                track += intervalSequenceSum;

                if (currentPosition < track)
                {
                    return track;
                }
            }
            
            while (currentPosition > track)
            {
                track += _intervalSequence.Last();
                
                if (currentPosition < track)
                {
                    return track;
                }
            }

            // Reached when currentPosition equals the track left by the foreach, for example 13,
            // which yields 13 + 5 = 18.
            return currentPosition + _intervalSequence.Last();
        }        
    }
}
