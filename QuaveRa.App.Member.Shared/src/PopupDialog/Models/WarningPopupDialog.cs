/*
 * Immutable model for a warning popup with an action and a cancel button; it matches the confirm
 * model's shape, but its constructor takes the action callback before the two button texts, so
 * positional arguments aren't interchangeable.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public class WarningPopupDialog : IActionPopupDialog
    {
        public string Title { get; }
        public string Description { get; }
        public Func<Task> ActionFunc { get; }
        public string ActionButtonText { get; }
        public string CancelButtonText { get; }

        public WarningPopupDialog(
            string title,
            string description,
            Func<Task> actionFunc,
            string actionButtonText,
            string cancelButtonText)
        {
            Title = title;
            Description = description;
            ActionFunc = actionFunc;
            ActionButtonText = actionButtonText;
            CancelButtonText = cancelButtonText;
        }
    }
}
