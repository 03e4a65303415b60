/*
 * Holds the filter every dashboard tile rule passes through. Run first marks the details hidden.
 * It then rejects by feature switch, by a fixed set of barred member statuses, by the subclass's
 * exclude and include status lists, and by its exclude and include package lists. Only if all of
 * these pass does it ask the overridable IsVisibleAsync. Subclasses set Details and these lists in
 * their constructors, and Details must be set before Run, which writes to it at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public abstract class BaseTileVisibilityRule : ITileVisibilityRule
    {
        protected const bool NotApplicable = true;
        /// <summary>
        /// Null means no status filter. Run skips an include list that is null, so assigning this
        /// lets every status through the include check.
        /// </summary>
        protected static readonly List<MemberStatus> IncludeAllMembers = null;
        protected static readonly List<MemberStatus> GuestOnly = new() { MemberStatus.Guest };
        protected static readonly List<MemberStatus> ActiveOnly = new() { MemberStatus.Active };
        protected static readonly List<MemberStatus> PendingOnly = new() { MemberStatus.Pending };
        protected static readonly List<MemberStatus> FrozenOnly = new() { MemberStatus.Frozen };
        protected static readonly List<MembershipLevel> AllStandard = new() { MembershipLevel.Standard, MembershipLevel.Premium, MembershipLevel.BusySeason };
        protected static readonly List<MembershipLevel> OffPeakOnly = new() { MembershipLevel.OffPeak };
        protected static readonly List<MembershipLevel> DayPassOnly = new() { MembershipLevel.DayPass };
        protected List<MemberStatus> IncludeStatus { get; set; }
        protected List<MemberStatus> ExcludeStatus { get; set; }
        protected List<MembershipLevel> IncludePackage { get; set; }
        protected List<MembershipLevel> ExcludePackage { get; set; }
        public TileDetails Details { get; protected set; }
        public TilePriority Priority { get; protected set; } = TilePriority.Low;
        protected bool FeatureSwitchesVisibility { get; set; } = true;

        public virtual async Task<TileDetails> Run(TileVisibilitySettings settings)
        {
            // Resetting first makes every early return below yield a hidden tile, even if an
            // earlier run made it visible; the same Details object is returned and reused on each
            // run.
            Details.IsVisible = false;

            if (!FeatureSwitchesVisibility)
            {
                return Details;
            }
            
            // These statuses are rejected for every tile, whatever lists a subclass sets.
            if (settings.Member.MemberStatus == MemberStatus.Blocked
                || settings.Member.MemberStatus == MemberStatus.Suspended
                || settings.Member.MemberStatus == MemberStatus.Expired
                || settings.Member.MemberStatus == MemberStatus.Cancelled
                || settings.Member.MemberStatus == MemberStatus.Unknown)
            {
                return Details;
            }

            // A null exclude list counts as no exclusion. For example, with ExcludeStatus set to
            // GuestOnly, a Guest member is stopped here and an Active member continues.
            if (ExcludeStatus?.Contains(settings.Member.MemberStatus) ?? false)
            {
                return Details;
            }

            if (IncludeStatus != null && !IncludeStatus.Contains(settings.Member.MemberStatus))
            {
                return Details;
            }

            if (ExcludePackage?.Contains(settings.MembershipLevel) ?? false)
            {
                return Details;
            }

            if (IncludePackage != null && !IncludePackage.Contains(settings.MembershipLevel))
            {
                return Details;
            }
            
            // This is reached only when every check above passes, so costly service calls in
            // overrides happen only for eligible members.
            Details.IsVisible = await IsVisibleAsync(settings.Member);
            return Details;
        }

        protected virtual Task<bool> IsVisibleAsync(MemberDetails member)
        {
            return Task.FromResult(true);
        }
    }
}
