/*
 * Streak settings implementation; MilestoneIntervalSequence starts as an empty list rather than
 * null, so a new instance can be enumerated directly.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Common.Configs.DataModels.Achievements
{
    public class StreaksSubConfig : IStreaksSubConfig
    {
        public int BrazeStreakAtRiskThresholdDays { get; set; }

        public int FirstMilestone { get; set; }

        public List<int> MilestoneIntervalSequence { get; set; } = new List<int>();
    }
}
