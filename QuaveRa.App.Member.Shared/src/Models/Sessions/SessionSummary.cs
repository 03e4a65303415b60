/*
 * Totals for a period: gym visits, activities, training workouts and workout time, with text and
 * accessible forms of that time.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Sessions
{
    public class SessionSummary
    {
        public int GymVisits { get; set; }
        public int GymActivities { get; set; }
        public Duration WorkoutTime { get; set; }
        public string WorkoutTimeDescription { get; set; }
        public string WorkoutTimeDescriptionAccessible { get; set; }
        public int TrainingWorkouts { get; set; }

        public SessionSummary()
        {
        }

        /// <summary>
        /// Copies every field from the given summary, so a subtype can start from the same totals.
        /// Duration is a value type and strings cannot change, so the copy shares no state that
        /// could change later. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public SessionSummary(SessionSummary summary)
        {
            GymVisits = summary.GymVisits;
            GymActivities = summary.GymActivities;
            WorkoutTime = summary.WorkoutTime;
            TrainingWorkouts = summary.TrainingWorkouts;
            WorkoutTimeDescription = summary.WorkoutTimeDescription;
            WorkoutTimeDescriptionAccessible = summary.WorkoutTimeDescriptionAccessible;
        }
    }
}
