/*
 * Describes a membership freeze: its status and the local date range it covers.
 */
using NodaTime;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Membership
{
    public sealed class FreezeMembership
    {
        public FrozenMembershipStatus Status { get; set; }

        public LocalDate FrozenFrom { get; set; }

        public LocalDate FrozenTo { get; set; }
    }
}
