/*
 * Gathers a gym's access options, opening hours, standard opening times and an optional reopen
 * date. GymMappingConfig does not set IsClosed, so it stays false unless something else sets it.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.AppModels.Gyms
{
    public sealed class GymAccess
    {
        public GymAccessOptions AccessOptions { get; set; }

        public OpeningHours OpeningHours { get; set; }

        public IList<DayTimeRestriction> StandardOpeningTimes { get; set; }

        public ZonedDateTime? ReopenDate { get; set; }

        public bool IsClosed { get; set; }
    }
}
