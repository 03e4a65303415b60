/*
 * A named session at a gym with a start time and a duration. The end time is derived from these,
 * not stored.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Gyms;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public class Session
    {
        public Gym Gym { get; set; }

        public LocalDateTime StartTime { get; set; }

        /// <summary>
        /// Adds the duration's seconds, rounded to a whole number by Convert.ToInt64; for example,
        /// 10:00 plus 90 minutes (5400 s) gives 11:30.
        /// </summary>
        public LocalDateTime EndTime => StartTime.PlusSeconds(System.Convert.ToInt64(Duration.TotalSeconds));

        public Duration Duration { get; set; }

        public string Name { get; set;  }
    }
}
