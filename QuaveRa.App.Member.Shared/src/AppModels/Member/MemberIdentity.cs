/*
 * Carries the two identifiers, external and compound, for a member.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Member
{
    public sealed class MemberIdentity
    {
        public string ExternalId { get; set; }
        public string CompoundId { get; set; }
    }
}
