/*
 * Plain data holder for a membership's freeze state: its status, whether freezing or unfreezing is
 * allowed, the related nullable dates and a freeze URL; it has no behaviour.
 */
using QuaveRa.Api.Contracts.V2;
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Member
{
    public sealed class FrozenOptions
    {
        public FrozenMembershipStatus FrozenStatus { get; set; }
        
        public bool MemberCanUnfreeze { get; set; }
        
        public bool MemberCanFreeze { get; set; }
        
        public LocalDate? UnfreezeAvailableFrom { get; set; }
        
        public LocalDate? FrozenFrom { get; set; }
        
        public LocalDate? FrozenUntil { get; set; }
        
        public string FreezeUrl { get; set; }

        public LocalDate? NextBillingDate { get; set; }
    }
}
