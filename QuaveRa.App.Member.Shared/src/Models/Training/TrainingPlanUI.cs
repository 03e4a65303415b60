/*
 * Combines a plan's weekly entries with a follow-on title and a date kept as text.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingPlanUI
    {
        public List<WeeklyTrainingPlanUI> WeeklyTrainingPlansUI { get; set; }

        public string FollowOnTitle { get; set; }

        public string FollowOnDate { get; set; }
    }
}
