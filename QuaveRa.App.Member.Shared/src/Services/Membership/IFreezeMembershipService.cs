/*
 * Frozen-membership checks and unfreezing. The can and cannot-unfreeze queries are separate bool
 * calls. UnfreezeMembership takes the FrozenOptions type that GetFreezeOptions returns, plus
 * dialog text.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Services.Membership
{
    public interface IFreezeMembershipService
    {
        Task<bool> FrozenMemberCanUnfreeze();

        Task<bool> FrozenMemberCannotUnfreeze();

        Task<FrozenOptions> GetFreezeOptions();

        Task UnfreezeMembership(FrozenOptions options, UnfreezeMembershipDialogText unfreezeDialogText);
    }
}
