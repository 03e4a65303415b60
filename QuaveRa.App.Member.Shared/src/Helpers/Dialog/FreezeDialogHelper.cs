/*
 * Shows the confirm and alert dialogs for removing a pending membership freeze or unfreezing a
 * membership, taking every string from the UnfreezeMembershipDialogText passed in. The confirm
 * methods return the dialog service's answer. The alert methods wait for dismissal and then return
 * true, so callers can treat both kinds alike.
 */
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Helpers.Dialog
{
    public class FreezeDialogHelper : IFreezeDialogHelper
    {
        private readonly IDialogService _dialogService;

        public FreezeDialogHelper(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public async Task<bool> ConfirmCancelPendingFreezeAsync(UnfreezeMembershipDialogText unfreezeDialogText)
        {
            string message = unfreezeDialogText.RemoveFreezeMessage;
            // A pending freeze uses the RemoveFreeze title and message, not the unfreeze title
            // shared by the other two confirmations.
            string title = unfreezeDialogText.RemoveFreeze;
            string cancel = unfreezeDialogText.Cancel;
            string confirm = unfreezeDialogText.Confirm;

            // ConfirmAsync takes the confirm text before the cancel text, which is the reverse of
            // the order the locals are declared in.
            return await _dialogService.ConfirmAsync(message, title, confirm, cancel);
        }

        public async Task<bool> ConfirmCancelFreezeAsync(LocalDate nextBillingDate, UnfreezeMembershipDialogText unfreezeDialogText)
        {
            // The format's placeholder receives the LocalDate, so any format specifier in the
            // translated text is applied by the LocalDate's own formatting.
            string message = string.Format(unfreezeDialogText.UnfreezeMembershipMessageFormat, nextBillingDate);

            return await ConfirmUnfreezeAsync(message, unfreezeDialogText);
        }

        public async Task<bool> ConfirmCancelFreezeWithoutBillingDateAsync(UnfreezeMembershipDialogText unfreezeDialogText)
        {
            string message = unfreezeDialogText.UnfreezeMembershipShortMessage;

            return await ConfirmUnfreezeAsync(message, unfreezeDialogText);
        }

        /// <summary>
        /// Shared by both unfreeze confirmations, so they differ only in their message.
        /// </summary>
        private async Task<bool> ConfirmUnfreezeAsync(string message, UnfreezeMembershipDialogText unfreezeDialogText)
        {
            string cancel = unfreezeDialogText.Cancel;
            string confirm = unfreezeDialogText.Confirm;
            string title = unfreezeDialogText.UnfreezeMembershipTitle;

            return await _dialogService.ConfirmAsync(message, title, confirm, cancel);
        }

        public async Task<bool> CannotUnfreezeTooSoonMessageAsync(UnfreezeMembershipDialogText unfreezeDialogText)
        {
            string done = unfreezeDialogText.Done;
            string message = unfreezeDialogText.CannotUnfreezeTooSoonMessage;
            string title = unfreezeDialogText.CannotUnfreezeTitle;

            // The token is passed explicitly, and the alert is awaited until the user dismisses
            // it.
            await _dialogService.AlertAsync(message, title, done, CancellationToken.None);

            // Always true after dismissal, whatever button was pressed.
            return true;
        }

        public async Task<bool> UnfreezeUnconfirmedMessageAsync(UnfreezeMembershipDialogText unfreezeDialogText)
        {
            string message = unfreezeDialogText.UnfreezeUnconfirmedMessage;
            string done = unfreezeDialogText.Done;

            // A null title shows the alert without one.
            await _dialogService.AlertAsync(message, null, done);

            return true;
        }

        public async Task<bool> GenericCannotUnfreezeMessageAsync(UnfreezeMembershipDialogText unfreezeDialogText)
        {
            string done = unfreezeDialogText.Done;
            string message = unfreezeDialogText.CannotUnfreezeGenericMessage;
            string title = unfreezeDialogText.CannotUnfreezeTitle;

            // Same alert shape as the too-soon case, with the generic message under the same
            // title.
            await _dialogService.AlertAsync(message, title, done, CancellationToken.None);

            return true;
        }
    }
}
