/*
 * Extends the base dialog with an async action delegate and texts for the action and cancel
 * buttons.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public interface IActionPopupDialog : IPopupDialogBase
    {
        Func<Task> ActionFunc { get; }

        string ActionButtonText { get; }

        string CancelButtonText { get; }
    }
}
