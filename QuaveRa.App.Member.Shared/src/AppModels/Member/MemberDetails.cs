/*
 * Gathers a member's identity, personal details, home gym, membership status, suspension reason
 * and gym access PIN, filled from MemberData by MemberMappingConfig.
 */
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Gyms;

namespace QuaveRa.App.Member.Shared.AppModels.Member
{
    public sealed class MemberDetails
    {
        public MemberIdentity Id { get; set; }

        public Person PersonalDetails { get; set; }

        public Gym HomeGym { get; set; }

        public SuspendedReason SuspendedReason { get; set; }

        public MemberStatus MemberStatus { get; set; }

        public string GymAccessPin { get; set; }
    }
}
