/*
 * One week of a plan: a title, a start date and a read-only list of workouts.
 */
using NodaTime;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class WeeklyTrainingPlanUI
    {
        public string Title { get; set; }

        public LocalDate StartedOn { get; set; }

        public IReadOnlyList<WorkoutUI> Workouts { get; set; }
    }
}
