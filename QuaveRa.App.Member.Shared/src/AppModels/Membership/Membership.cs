/*
 * Describes a membership: name, level, optional start and end times with time zone, payment day,
 * access hours by weekday, included gyms and freeze details.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.AppModels.Membership
{
    public sealed class Membership
    {
        public MembershipName Name { get; set; }

        public MembershipLevel Level { get; set; }

        public ZonedDateTime? StartDate { get; set; }

        public ZonedDateTime? EndDate { get; set; }

        /// <summary>
        /// Null when the contract gives no payment day.
        /// </summary>
        public int? PaymentDayOfMonth { get; set; }

        public IList<DayTimeRestriction> HoursOfAccess { get; set; }

        public IList<Gym> IncludedGyms { get; set; }

        public FreezeMembership FreezeDetails { get; set; }
    }
}
