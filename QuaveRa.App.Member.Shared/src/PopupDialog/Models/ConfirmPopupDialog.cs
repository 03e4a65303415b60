/*
 * Immutable model for a two-button confirm popup that PopupDialogService builds; its constructor
 * takes the cancel text before the callback and stores confirmButtonText and confirmFunc under the
 * interface's ActionButtonText and ActionFunc names.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public class ConfirmPopupDialog : IActionPopupDialog
    {
        public string Title { get; }
        public string Description { get; }
        public Func<Task> ActionFunc { get; }
        public string ActionButtonText { get; }
        public string CancelButtonText { get; }

        public ConfirmPopupDialog(
            string title,
            string description,
            string confirmButtonText,
            string cancelButtonText,
            Func<Task> confirmFunc)
        {
            Title = title;
            Description = description;
            ActionButtonText = confirmButtonText;
            CancelButtonText = cancelButtonText;
            // ActionFunc may be null; PopupDialogPageViewModel then creates no action command.
            ActionFunc = confirmFunc;
        }
    }
}
