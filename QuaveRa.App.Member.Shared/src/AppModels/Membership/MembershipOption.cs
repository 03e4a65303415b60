/*
 * Pairs a membership option type with the URL it targets.
 */
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Membership
{
    public sealed class MembershipOption
    {
        public MembershipOptionType Option { get; set; }
        public string TargetUrl { get; set; }
    }
}
