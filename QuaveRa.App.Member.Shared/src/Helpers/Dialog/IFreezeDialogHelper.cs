/*
 * Declares six dialogs about cancelling a freeze or refusing an unfreeze. Each takes the dialog
 * text and resolves to a bool that the caller branches on.
 */
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Helpers.Dialog
{
    public interface IFreezeDialogHelper
    {
        Task<bool> ConfirmCancelPendingFreezeAsync(UnfreezeMembershipDialogText unfreezeDialogText);

        /// <summary>
        /// Only this method takes the next billing date. ConfirmCancelFreezeWithoutBillingDateAsync
        /// is the variant with no date parameter.
        /// </summary>
        Task<bool> ConfirmCancelFreezeAsync(LocalDate nextBillingDate, UnfreezeMembershipDialogText unfreezeDialogText);

        Task<bool> ConfirmCancelFreezeWithoutBillingDateAsync(UnfreezeMembershipDialogText unfreezeDialogText);

        Task<bool> CannotUnfreezeTooSoonMessageAsync(UnfreezeMembershipDialogText unfreezeDialogText);

        Task<bool> UnfreezeUnconfirmedMessageAsync(UnfreezeMembershipDialogText unfreezeDialogText);

        Task<bool> GenericCannotUnfreezeMessageAsync(UnfreezeMembershipDialogText unfreezeDialogText);
    }
}
