/*
 * Contract for streak settings: an at-risk threshold in days, a first milestone and an ordered
 * list of milestone intervals.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Common.Configs.DataModels.Achievements
{
    public interface IStreaksSubConfig
    {
        int BrazeStreakAtRiskThresholdDays { get; set; }

        int FirstMilestone { get; set; }

        List<int> MilestoneIntervalSequence { get; set; }
    }
}
