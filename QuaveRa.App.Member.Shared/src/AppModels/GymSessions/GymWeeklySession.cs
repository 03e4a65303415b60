/*
 * Holds a week of daily busyness entries; by default the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class GymWeeklySession
    {   
        public List<GymDailySessions> WeeklyGymBusyness { get; set; } = new List<GymDailySessions>();
    }
}
