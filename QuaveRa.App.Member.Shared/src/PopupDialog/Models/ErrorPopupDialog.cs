/*
 * Immutable model for a one-button error popup holding only title, description and button text;
 * unlike the alert model it has no icon.
 */
namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public class ErrorPopupDialog : IPopupDialogBase
    {
        public string Title { get; }
        public string Description { get; }
        public string ButtonText { get; }

        public ErrorPopupDialog(string title, string description, string buttonText)
        {
            Title = title;
            Description = description;
            ButtonText = buttonText;
        }
    }
}
