/*
 * One occupancy reading for a gym at a given time; the counts and capacity are nullable, so any
 * may be absent.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class PeopleInGym
    {
        public int? TotalPeopleInGym { get; set; }

        public int? TotalPeopleInClasses { get; set; }

        public ZonedDateTime AttendanceTime { get; set; }

        public int? MaximumCapacity { get; set; }

        public LocalDateTime LastRefreshed { get; set; }
    }
}
