/*
 * Groups hourly gym occupancy readings under the ISO day of the week they belong to.
 */
using System.Collections.Generic;
using NodaTime;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class GymDailySessions
    {
        public IsoDayOfWeek DayOfWeek { get; set; }
        public IList<PeopleInGym> HourlyGymBusyness { get; set; }
    }
}
